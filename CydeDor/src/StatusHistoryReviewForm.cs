/*
 * Shows one contact's status-change history for a date range in a read-only grid, with the paid
 * hours for each entry and a totals row at the end. Load reads the custom column definitions, then
 * appends extra grid columns or renames built-in headers. It then starts the contacts worker,
 * whose completion handler binds the name combo and starts the history worker. The history worker
 * fills shared fields with three data sets, and its completion handler rebuilds the grid on the UI
 * thread. Add, Edit and Delete each check permission, then disable the controls and reload the
 * history. Edit reads its inputs back from the row and cell Tags that ShowStatusHistory wrote.
 */
using System;
using System.Data;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using HelperLibrary;
using GlobalLibrary;
using CydeDor;
using CydeDor.DataAccess;
using System.ComponentModel;
using CydeDor.BasicData;
using FarPoint.Win.Spread.CellType;

namespace CydeDor
{
	/// <summary>
	/// Callers set ContactSys, UserType and the two dates before showing the form, and read
	/// IsChanged after it closes to learn whether anything was stored.
	/// </summary>
	public class StatusHistoryReviewForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rebuilt from scratch by both the contacts worker and the delete worker before each call,
		/// so it only ever holds the most recent call's arguments.
		/// </summary>
		ArrayList<Item> Parameters;

		/// <summary>
		/// Table 0 holds one row per history entry. ShowStatusHistory reads its TimeStamp, EndDate,
		/// CurrentValue, Modified, Paid, Status, StatusSys, ChangedByName and StatusHistorySys
		/// columns, plus a few more only when they are present.
		/// </summary>
		DataSet dsAttendance;
		DataSet dsContactList;
		/// <summary>
		/// Only row 0 of table 0 is read: its Paid flag decides whether a "(Previous Status)" row
		/// is added, and its Status supplies that row's text.
		/// </summary>
		DataSet dsPreviousStatus;
		DataSet dsDeleteStatusHistory;

		/// <summary>
		/// The contact whose history is loaded. Callers set it first, and the combo's change
		/// handler later overwrites it with the selected contact.
		/// </summary>
		private int _contactSys = 0;
		/// <summary>
		/// Becomes true after any confirmed add, edit or delete, and nothing in this form resets
		/// it.
		/// </summary>
		private bool isChanged = false;
		int basicColumnsCount = 0;

		private System.ComponentModel.IContainer components;

		public bool IsChanged	
		{
			get
			{
				return isChanged;
			}
		}

		public int ContactSys
		{
			get
			{
				return _contactSys;
			}
			set
			{
				_contactSys = value;
			}
		}

		/// <summary>
		/// Reads and writes the picker directly, so each load uses whatever the picker holds at the
		/// moment the worker runs.
		/// </summary>
		public DateTime StartDate
		{
			get
			{
				return dtStartDate.Value;
			}
			set
			{
				dtStartDate.Value = value;
			}
		}

		/// <summary>
		/// GetStatusHistory passes this value plus one day to the query, and the hour clipping in
		/// ShowStatusHistory uses the same plus-one-day bound.
		/// </summary>
		public DateTime EndDate
		{
			get
			{
				return dtEndDate.Value;
			}
			set
			{
				dtEndDate.Value = value;
			}
		}

		private System.Windows.Forms.ComboBox cbName;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.TextBox tbDeletedColor;
		private System.Windows.Forms.TextBox tbModifiedColor;
		private System.Windows.Forms.Button btnTwoWeek;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnOneWeek;
		private System.Windows.Forms.Button btnShow;
		private System.Windows.Forms.DateTimePicker dtStartDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox grpLengend;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.Label lblDateRange;
		private System.Windows.Forms.Label lblName;
		private FarPoint.Win.Spread.FpSpread fpsStatusHistory;
		private FarPoint.Win.Spread.SheetView fpsStatusHistory_Sheet1;
		private System.ComponentModel.BackgroundWorker bgwStatusHistory;
		private System.Windows.Forms.DateTimePicker dtEndDate;
		private System.ComponentModel.BackgroundWorker bgwContacts;
		private System.ComponentModel.BackgroundWorker bgwDeleteStatusHistory;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Button btnClose;

		/// <summary>
		/// Decides which custom columns Load fetches, which parameters the contacts worker sends,
		/// and the guest flag passed to the history query.
		/// </summary>
		UserTypes userType = UserTypes.Admin;

		/// <summary>
		/// Every grid row is given one of these two shared instances, so no font is created per
		/// row.
		/// </summary>
		Font fontRegular = new Font(SystemFonts.DefaultFont, FontStyle.Regular);
		Font fontStrikeout = new Font(SystemFonts.DefaultFont, FontStyle.Strikeout);
		
		#region Misc Variables

		/// <summary>
		/// Filled in Load. Its order fixes the positions of the custom grid columns in both Load
		/// and ShowStatusHistory, so that order must stay the same between the two.
		/// </summary>
		ArrayList<BDCustomColumns> customColumns = new ArrayList<BDCustomColumns>();
		/// <summary>
		/// Replaced on each history load. It holds the stored custom values, keyed by history row
		/// and custom column.
		/// </summary>
		ArrayList<BDStatusHistoryColumnValues> statusHistoryColumnValues = new ArrayList<BDStatusHistoryColumnValues>();
		/// <summary>
		/// Lookup table that GetCustomColumnOptionName uses to turn a drop-down option key into its
		/// display name.
		/// </summary>
		ArrayList<BDCustomColumnOptions> customColumnOptions = new ArrayList<BDCustomColumnOptions>();


		#endregion

		public StatusHistoryReviewForm()
		{
			InitializeComponent();

			this.Icon = Properties.ResourcesEx.CalendarClock;
			this.btnDelete.Image = Properties.ResourcesEx.DocDel16;
			this.btnAdd.Image = Properties.ResourcesEx.DocAdd16;

			dtStartDate.Value = DateTime.Today;
			// The default range is 14 days including today.
			dtEndDate.Value = DateTime.Today.AddDays(13);

			// The column count is captured before any custom columns are added. It marks where
			// custom columns begin.
			basicColumnsCount = fpsStatusHistory_Sheet1.Columns.Count;

		}

		/// <summary>
		/// Must be set before Load runs, because Load reads it once to choose the custom columns
		/// that become grid columns.
		/// </summary>
		public UserTypes UserType
		{
			set
			{
				userType = value;
			}
			get
			{
				return userType;
			}
		}

		/// <summary>
		/// The two row fonts are created by this form, so it disposes them when its handle is
		/// destroyed.
		/// </summary>
		protected override void DestroyHandle()
		{
			this.fontRegular.Dispose();
			this.fontStrikeout.Dispose();

			base.DestroyHandle();
		}

		#region Form Events

		private void StatusHistoryReviewForm_Load(object sender, System.EventArgs e)
		{
			dtEndDate.CustomFormat = Global.DateEBFormat;
			dtStartDate.CustomFormat = Global.DateEBFormat;

			// The controls stay disabled through both the contacts load and the history load. Only
			// the history completion handler enables them again.
			HandleControls(true);

			// Both lists are cleared before refilling, so a second Load does not duplicate
			// entries.
			this.customColumnOptions.Clear();
			this.customColumnOptions.AddRange(DACustomColumnOptions.CurrentObject.List);

			this.customColumns.Clear();
			this.customColumns.AddRange(DACustomColumns.GetStatusColumns(this.userType));
			// Custom columns are added only while the sheet still has just its designer columns.
			// This stops them from being appended twice if Load runs again.
			if (fpsStatusHistory_Sheet1.Columns.Count <= basicColumnsCount)
			{
				foreach (BDCustomColumns customColumn in this.customColumns)
				{
                    // DateTime columns with a TimeSpan format are never shown here. The same rule
                    // is repeated in ShowStatusHistory.
                    if (customColumn.SettingValueType == SettingValueTypes.DateTime &&
                        customColumn.DataTypeFormat != null &&
                        customColumn.DataTypeFormat.StringDataFormat == StringDataFormats.TimeSpan)
                        continue;

                    // Only user-defined, non-virtual, visible columns get their own sheet column.
                    // System or virtual columns may only rename one of the built-in headers.
                    if (!customColumn.IsSystem && !customColumn.IsVirtual && customColumn.IsVisible)
                    {
                        // The new column's index equals the old count. With the 7 designer
                        // columns, the first custom column lands at index 7 and the next at 8.
                        int columnCount = this.fpsStatusHistory_Sheet1.ColumnCount;
                        this.fpsStatusHistory_Sheet1.ColumnCount++;
                        this.fpsStatusHistory_Sheet1.ColumnHeader.Cells[0, columnCount].Value = customColumn.ColumnName;
                        this.fpsStatusHistory_Sheet1.Columns[columnCount].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
                        this.fpsStatusHistory_Sheet1.Columns[columnCount].Label = customColumn.ColumnName;
                        this.fpsStatusHistory_Sheet1.Columns[columnCount].Width = 110f;
                        if (customColumn.SettingValueType == SettingValueTypes.YesNo)
                        {
                            // Yes/No columns become check boxes. ShowStatusHistory skips writing
                            // default text into them for the same reason.
                            this.fpsStatusHistory_Sheet1.Columns[columnCount].CellType = new FarPoint.Win.Spread.CellType.CheckBoxCellType();
                        }
                    }
                    else
                    {
                        // Mappings other than the four below rename no header. StatusTime, for
                        // example, only affects how the time stamp is formatted.
                        var mappedColumn = customColumn.MappedColumn;
                        if (mappedColumn == CustomColumnMappedColumn.TimesheetStatus)
                        {
                            this.fpsStatusHistory_Sheet1.Columns[Convert.ToInt32(ColHeaderStatusHistory.Status)].Label = customColumn.ColumnName;
                        }
                        else if (mappedColumn == CustomColumnMappedColumn.StatusReceiving)
                        {
                            this.fpsStatusHistory_Sheet1.Columns[Convert.ToInt32(ColHeaderStatusHistory.Return)].Label = customColumn.ColumnName;
                        }
                        else if (mappedColumn == CustomColumnMappedColumn.StatusComment)
                        {
                            this.fpsStatusHistory_Sheet1.Columns[Convert.ToInt32(ColHeaderStatusHistory.Comment)].Label = customColumn.ColumnName;
                        }
                        else if (mappedColumn == CustomColumnMappedColumn.StatusUserName)
                        {
                            this.fpsStatusHistory_Sheet1.Columns[Convert.ToInt32(ColHeaderStatusHistory.ChangedBy)].Label = customColumn.ColumnName;
                        }

                    }
				}
			}
	
			// Contacts load first. Their completion handler then starts the history load, so the
			// grid is never filled before the name list exists.
			bgwContacts.RunWorkerAsync();
		}

		/// <summary>
		/// True disables every input and action button except Help and Close. False enables them
		/// again, with Add, Edit and Delete gated on permission.
		/// </summary>
		private void HandleControls(bool IsBusy)
		{
			if (IsBusy)
			{
				this.UseWaitCursor = true;

                cbName.Enabled = false;
                dtStartDate.Enabled = false;
                dtEndDate.Enabled = false;
                btnTwoWeek.Enabled = false;
                btnOneWeek.Enabled = false;
                btnShow.Enabled = false;

                // A single chained assignment sets all three buttons to the same value.
                btnAdd.Enabled = btnEdit.Enabled = btnDelete.Enabled = false;
                btnPrint.Enabled = false;
			}
			else
			{
				this.UseWaitCursor = false;

                cbName.Enabled = true;
                dtStartDate.Enabled = true;
                dtEndDate.Enabled = true;
                btnTwoWeek.Enabled = true;
                btnOneWeek.Enabled = true;
                btnShow.Enabled = true;

                // Add, Edit and Delete follow the permission check rather than simply being
                // re-enabled.
                btnAdd.Enabled = btnEdit.Enabled = btnDelete.Enabled = AllowStatusHistoryModifications;
                btnPrint.Enabled = true;
			}
		}

		/// <summary>
		/// Runs on a worker thread. GetStatusHistory only stores its results in fields, which the
		/// completion handler then reads.
		/// </summary>
		private void bgwStatusHistory_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// Loading is skipped when the user is logged out, unless the session is only in the
			// connection-lost state.
			if( !EIOBoardData.IsLoggedIn() && ( EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost ) )
				return;

			try
			{
				GetStatusHistory();
			}
			catch( Exception ex )
			{
				AdvMessageBoxExt.Show( ex );
				// Marking the run as cancelled makes the completion handler skip rendering after
				// an error.
				e.Cancel = true;
			}
		}

		private void bgwStatusHistory_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// On a failed load the controls are enabled again, but the grid keeps whatever rows it
			// had before.
			if(e.Cancelled )
			{
				if(this.IsHandleCreated && !this.IsDisposed )
					BeginInvoke( new MethodInvoker(() => HandleControls(false)) );
				return;
			}
			// If the form closed while the worker ran, nothing is rendered.
			if(!this.IsHandleCreated || this.IsDisposed )
				return;

			// Rendering touches controls, so it is re-posted to the UI thread when needed.
			if(this.InvokeRequired)
			{
				BeginInvoke( new MethodInvoker(() => bgwStatusHistory_RunWorkerCompleted(sender,e)) );
				return;
			}

			try
			{
				// Layout is suspended for both the form and the grid, so adding many rows does not
				// trigger a layout pass for each one.
				SuspendLayout();
				fpsStatusHistory.SuspendLayout();
				ShowStatusHistory();
			}
			catch( Exception ex )
			{
				AdvMessageBoxExt.Show( ex );
			}
			finally
			{
				fpsStatusHistory.ResumeLayout();
				ResumeLayout();
				// HandleControls sets Edit and Delete by permission. The call after it can switch
				// them off again when the active row is not a real history row.
				HandleControls(false);
				// Called with null event arguments to bring Edit and Delete in line with the
				// current active row once the grid is rebuilt.
				fpsStatusHistory_SelectionChanged(this, null);
			}
		}

		#endregion

		#region Data Access

		/// <summary>
		/// One call returns three data sets in a fixed order: the previous status, the history
		/// rows, and the custom column values. For an end date D, the query receives D plus one day
		/// as its end.
		/// </summary>
		public void GetStatusHistory()
		{
            var userSys_or_organizationSys = EIOBoardData.DABoard.CurrentUser.OrganizationSys;
			// The end date is passed one day later so that changes made at any time on the last
			// selected day fall inside the range.
			var dataSets = EIOBoardData.DABoard.GetAllAtOncePreviousStatus_ReportTimeAndAttendance_StatusHistoryColumnValues(ContactSys, this.StartDate, this.EndDate.AddDays(1), EIOBoardData.DABoard.CurrentUser.OrganizationSys, userSys_or_organizationSys, userType == UserTypes.Guest);
			this.dsPreviousStatus = dataSets[0];
			this.dsAttendance = dataSets[1];
			this.statusHistoryColumnValues.Clear();
			// BDStatusHistoryColumnValues.Create turns the third data set into objects that
			// ShowStatusHistory matches by key.
			this.statusHistoryColumnValues.AddRange(BDStatusHistoryColumnValues.Create(dataSets[2]));
		}

		/// <summary>
		/// Returns the time stamp of the first non-deleted change in the loaded rows. This is where
		/// the "(Previous Status)" row stops counting time. With no such row, it uses the start of
		/// the day after the end date, capped at the current time. For example, with an end date of
		/// yesterday it returns today at 00:00.
		/// </summary>
		DateTime GetFirstUndeletedTime()
		{
			// Looks at rows in table order, not by time. The first row whose CurrentValue is true
			// wins, even when an earlier-timed row exists further down.
			if (this.dsAttendance != null)
			{
				for(int i=0; i < this.dsAttendance.Tables[0].Rows.Count; i++)
				{
					DateTime t = Convert.ToDateTime(this.dsAttendance.Tables[0].Rows[i]["TimeStamp"]);
					if (Convert.ToInt32(this.dsAttendance.Tables[0].Rows[i]["CurrentValue"]) == (int)TrueFalseData.True)
						return t;

				}
			}

			// Uses the picker's date only, so any time of day on the end date is dropped before
			// the day is added.
			DateTime rt = this.dtEndDate.Value.Date.AddDays(1);
			if (rt > DateTime.Now)
				return DateTime.Now;
			else
				return rt;
		}

		/// <summary>
		/// When several custom columns share the same mapping, the first one in customColumns
		/// decides the format.
		/// </summary>
		string GetCustomColumnValueFormatted(CustomColumnMappedColumn mappedColumn, object value)
		{
			// With no custom column for the mapping, the raw value is shown as text.
			if (this.customColumns != null)
			{
				foreach (BDCustomColumns customColumn in this.customColumns)
				{
					if (customColumn.MappedColumn == mappedColumn)
						return GetCustomColumnValueFormatted(customColumn, value);
				}
			}
			return Convert.ToString(value);
		}

		/// <summary>
		/// DACustomColumns.GetColumnValueFormatted does the actual formatting. This overload only
		/// adds the fallback to the column's default text.
		/// </summary>
		string GetCustomColumnValueFormatted(BDCustomColumns customCol, object value)
		{
			// A null default text becomes an empty string, so the result is never null.
			string defaultValue = customCol.DefaultText ?? string.Empty;
			string v = DACustomColumns.GetColumnValueFormatted(customCol, value);
			if (string.IsNullOrEmpty(v))
				v = defaultValue;

			return v;
		}

		/// <summary>
		/// Must run on the UI thread. It rebuilds every row from the loaded fields: an optional
		/// previous-status row at index 0, one row per history entry, and the totals row last.
		/// </summary>
		public void ShowStatusHistory()
		{
			#region Cell Types

			// One shared wrapping cell type is assigned to every comment cell, so long comments
			// can grow the row height.
			TextCellType columnNoteCellType = new TextCellType();
			columnNoteCellType.WordWrap = true;
			columnNoteCellType.Multiline = true;

			#endregion

			// A value of -1 means not yet measured. The first history row takes its preferred
			// height before any cell is filled.
			float rowHeigth = -1;

			// Setting the row count to zero also drops the old row Tags, so no stale key can reach
			// Edit or Delete.
			fpsStatusHistory.Sheets[0].Rows.Count = 0;
			// totalHours adds up the previous-status hours and the hours of each paid, non-deleted
			// entry.
			TimeSpan hours, totalHours = new TimeSpan();
			int incrementHelper = 0;

			// Adds a leading "(Previous Status)" row only when the status in effect before the
			// range was paid. That row has no row Tag, which is what keeps Edit and Delete away
			// from it. incrementHelper becomes 1 so that every history row below it moves down by
			// one index.
			if (dsPreviousStatus != null
				&& dsPreviousStatus.Tables.Count > 0
				&& dsPreviousStatus.Tables[0].Rows.Count > 0
				&& Convert.ToInt32(dsPreviousStatus.Tables[0].Rows[0]["Paid"]) == (int)TrueFalseData.True)
			{
				fpsStatusHistory.Sheets[0].Rows.Count++;
				// Time runs from the range start to the first non-deleted change, with seconds
				// dropped. For example, a start of 00:00 and a first change at 09:30 gives 9.50
				// hours.
				hours = TimeCardProxy.RemoveSecondsFromDate(GetFirstUndeletedTime()) - TimeCardProxy.RemoveSecondsFromDate(this.StartDate);
				// A range that starts in the future counts no time for the previous status.
				if(this.StartDate > DateTime.Now)
					hours = TimeSpan.FromTicks(0); //Zero time span
				fpsStatusHistory.Sheets[0].Cells[0, (int)ColHeaderStatusHistory.TimeStamp].Text = "(Previous Status)";
				fpsStatusHistory.Sheets[0].Cells[0, (int)ColHeaderStatusHistory.Status].Text = GetCustomColumnValueFormatted(CustomColumnMappedColumn.TimesheetStatus, dsPreviousStatus.Tables[0].Rows[0]["Status"].ToString());
				fpsStatusHistory.Sheets[0].Cells[0, (int)ColHeaderStatusHistory.Paid].Text = "Y";
				fpsStatusHistory.Sheets[0].Cells[0, (int)ColHeaderStatusHistory.Time].Text = hours.TotalHours.ToString("F02");
				totalHours += hours;
				incrementHelper = 1;
			}

			if (dsAttendance != null)
			{
				for(int i=0; i < dsAttendance.Tables[0].Rows.Count; i++)
				{
					// One row is added per entry at index i+incrementHelper. With a
					// previous-status row present, entry 0 goes into grid row 1.
					fpsStatusHistory.Sheets[0].Rows.Count++;
					if(rowHeigth <= 0)
						rowHeigth = fpsStatusHistory.Sheets[0].Rows[i+incrementHelper].GetPreferredHeight();

					// Every row starts with the regular font. Because of the else-if, a deleted
					// row is never colored as modified, even if its Modified flag is set.
					fpsStatusHistory.Sheets[0].Rows[i+incrementHelper].Font = fontRegular;
					if (Convert.ToInt32(dsAttendance.Tables[0].Rows[i]["CurrentValue"]) == (int)TrueFalseData.False)
					{
						// Edit and Delete recognise deleted rows by comparing the row BackColor
						// with this color, so the color acts as a marker as well as a visual cue.
						fpsStatusHistory.Sheets[0].Rows[i+incrementHelper].BackColor = tbDeletedColor.BackColor;
						fpsStatusHistory.Sheets[0].Rows[i+incrementHelper].Font = fontStrikeout;
					}
					else if (Convert.ToInt32(dsAttendance.Tables[0].Rows[i]["Modified"]) == (int)TrueFalseData.True)
						fpsStatusHistory.Sheets[0].Rows[i+incrementHelper].BackColor = tbModifiedColor.BackColor;

					hours = TimeSpan.FromTicks(0);
					DateTime hourStart = Convert.ToDateTime(dsAttendance.Tables[0].Rows[i]["TimeStamp"]);

					// EndDate is the end of this entry, which may lie past the selected range or
					// be later than now.
					DateTime hourEnd = Convert.ToDateTime(dsAttendance.Tables[0].Rows[i]["EndDate"]);
					// An entry whose end falls past the end of the range is clipped. For a past
					// range it is clipped to the day after the end date. Otherwise it is clipped
					// to the current time, so an open entry only counts hours up to now.
					if (hourEnd > this.dtEndDate.Value.AddDays(1))
					{
						if (this.dtEndDate.Value < DateTime.Today)
							hourEnd = this.dtEndDate.Value.AddDays(1);
						else
							hourEnd = DateTime.Now;
					}

					// The visible text gets a "*" suffix for modified rows. The Tag keeps the
					// formatted time without the suffix, and btnEdit_Click parses that Tag back
					// into a DateTime.
					fpsStatusHistory.Sheets[0].Cells[i+incrementHelper, (int)ColHeaderStatusHistory.TimeStamp].Text = GetCustomColumnValueFormatted(CustomColumnMappedColumn.StatusTime, hourStart) + (Convert.ToInt32(dsAttendance.Tables[0].Rows[i]["Modified"]) == (int)TrueFalseData.True ? "*" : "");
					fpsStatusHistory.Sheets[0].Cells[i+incrementHelper, (int)ColHeaderStatusHistory.TimeStamp].Tag = GetCustomColumnValueFormatted(CustomColumnMappedColumn.StatusTime, hourStart);
					fpsStatusHistory.Sheets[0].Cells[i+incrementHelper, (int)ColHeaderStatusHistory.Status].Text = GetCustomColumnValueFormatted(CustomColumnMappedColumn.TimesheetStatus, dsAttendance.Tables[0].Rows[i]["Status"].ToString());
					// The status key is kept in the Tag because the cell text is only a display
					// name. btnEdit_Click reads it back as StatusSys.
					fpsStatusHistory.Sheets[0].Cells[i+incrementHelper, (int)ColHeaderStatusHistory.Status].Tag = dsAttendance.Tables[0].Rows[i]["StatusSys"].ToString();

					// When the column is absent, the Tag stays null and Edit passes null to the
					// dialog as the location or customer.
					if (dsAttendance.Tables[0].Columns.Contains("AccountSys"))
					{
						fpsStatusHistory.Sheets[0].Cells[i+incrementHelper, (int)ColHeaderStatusHistory.Account].Tag = dsAttendance.Tables[0].Rows[i]["AccountSys"];
					}

					if (dsAttendance.Tables[0].Columns.Contains("LocationSys"))
					{
						fpsStatusHistory.Sheets[0].Cells[i + incrementHelper, (int)ColHeaderStatusHistory.Location].Tag = dsAttendance.Tables[0].Rows[i]["LocationSys"];
					}

					// The Paid text is the only shown paid flag. Hours and totals re-read Paid
					// from the data row, not from this cell.
					fpsStatusHistory.Sheets[0].Cells[i+incrementHelper, (int)ColHeaderStatusHistory.Paid].Text = Convert.ToInt32(dsAttendance.Tables[0].Rows[i]["Paid"]) == (int)TrueFalseData.True ? "Y":"N";
					if (dsAttendance.Tables[0].Columns.Contains("DateReturning"))
					{
                        // A DBNull return date leaves the Return cell empty rather than formatting
                        // a missing value.
                        if (dsAttendance.Tables[0].Rows[i]["DateReturning"] != DBNull.Value)
						    fpsStatusHistory.Sheets[0].Cells[i+incrementHelper, (int)ColHeaderStatusHistory.Return].Text = GetCustomColumnValueFormatted(CustomColumnMappedColumn.StatusReceiving, Convert.ToDateTime(dsAttendance.Tables[0].Rows[i]["DateReturning"]));
					}

					if (dsAttendance.Tables[0].Columns.Contains("Comment"))
					{
						fpsStatusHistory.Sheets[0].Cells[i+incrementHelper, (int)ColHeaderStatusHistory.Comment].Text = GetCustomColumnValueFormatted(CustomColumnMappedColumn.StatusComment, dsAttendance.Tables[0].Rows[i]["Comment"].ToString());
						fpsStatusHistory.Sheets[0].Cells[i+incrementHelper, (int)ColHeaderStatusHistory.Comment].CellType = columnNoteCellType;
					}

					// The height carried over from the previous row is applied first. It is
					// measured again after the cells are filled.
					fpsStatusHistory.Sheets[0].Rows[i+incrementHelper].Height = rowHeigth;
					fpsStatusHistory.Sheets[0].Cells[i+incrementHelper, (int)ColHeaderStatusHistory.ChangedBy].Text = GetCustomColumnValueFormatted(CustomColumnMappedColumn.StatusUserName, dsAttendance.Tables[0].Rows[i]["ChangedByName"].ToString());

					// Only paid, non-deleted entries add to the total. Deleted or unpaid rows show
					// 0.00.
					if ((Convert.ToInt32(dsAttendance.Tables[0].Rows[i]["Paid"]) == (int)TrueFalseData.True) && (Convert.ToInt32(dsAttendance.Tables[0].Rows[i]["CurrentValue"]) == (int)TrueFalseData.True))
					{
						// For example, 09:00 to 17:30 gives 8.50 hours. An entry that starts in
						// the future counts zero.
						hours = TimeCardProxy.RemoveSecondsFromDate(hourEnd) - TimeCardProxy.RemoveSecondsFromDate(hourStart);
						if (hourStart > DateTime.Now)
							hours = TimeSpan.FromTicks(0);

						fpsStatusHistory.Sheets[0].Cells[i+incrementHelper, (int)ColHeaderStatusHistory.Time].Text = hours.TotalHours.ToString("F02");
						totalHours += hours;
					}
					else
						fpsStatusHistory.Sheets[0].Cells[i+incrementHelper, (int)ColHeaderStatusHistory.Time].Text = 0.00f.ToString("F02");

					// The row Tag holds the history key. A non-null Tag is the rule Edit, Delete,
					// double-click and SelectionChanged use to tell real history rows apart from
					// the previous-status and totals rows.
					fpsStatusHistory.Sheets[0].Rows[i + incrementHelper].Tag = dsAttendance.Tables[0].Rows[i]["StatusHistorySys"].ToString();
					fpsStatusHistory.Sheets[0].Rows[i + incrementHelper].Height = rowHeigth;

					// Custom values are written only for rows whose key parses as an integer.
					// Other rows keep their custom cells empty.
					if (int.TryParse( Convert.ToString(dsAttendance.Tables[0].Rows[i]["StatusHistorySys"]) ?? string.Empty, out int statusHistorySys))
					{
						// Custom values start right after the designer columns. The skip rules
						// below must match those in StatusHistoryReviewForm_Load, or values would
						// land under the wrong header.
						int colCount = basicColumnsCount;
						foreach (BDCustomColumns cs in this.customColumns)
						{
							if (cs.IsSystem || cs.IsVirtual || !cs.IsVisible)
								continue;

							if (cs.SettingValueType == SettingValueTypes.DateTime &&
								cs.DataTypeFormat != null &&
							    cs.DataTypeFormat.StringDataFormat == StringDataFormats.TimeSpan)
								continue;

							// Yes/No columns are check boxes, so default text is not written into
							// them.
							if (cs.SettingValueType != SettingValueTypes.YesNo)
								fpsStatusHistory.Sheets[0].Cells[i + incrementHelper, colCount].Text = cs.DefaultText;

							// A linear scan where the first matching value wins, because of the
							// break below.
							foreach (BDStatusHistoryColumnValues statusDetail in this.statusHistoryColumnValues)
							{
								if (statusDetail.CustomColumnSys == cs.CustomColumnSys && statusDetail.StatusHistorySys == statusHistorySys)
								{                                    
                                    string v;
                                    if (cs.SettingValueType == SettingValueTypes.DropDownList)
                                    {
                                        // Drop-down values hold the option key when numeric, and
                                        // that key is resolved to the option name. Any other text
                                        // is formatted as it is.
                                        if (int.TryParse(statusDetail.ColumnValue ?? string.Empty, out int selectedOptionSys))
                                        {
                                            // Returns an empty string for an unknown key, which
                                            // the fallback below then turns into the default text.
                                            v = GetCustomColumnOptionName(cs.CustomColumnSys, selectedOptionSys);
                                        }
                                        else
                                            v = DACustomColumns.GetColumnValueFormatted(cs, statusDetail.ColumnValue);
                                    }
                                    else
                                        v = DACustomColumns.GetColumnValueFormatted(cs, statusDetail.ColumnValue);

                                    // An empty formatted value falls back to the column's default
                                    // text. This includes an option key with no matching option.
                                    if (string.IsNullOrEmpty(v))
                                        v = cs.DefaultText;
                                    // DefaultText can itself be null, so the cell receives an
                                    // empty string in that case.
                                    fpsStatusHistory.Sheets[0].Cells[i + incrementHelper, colCount].Text = v ?? string.Empty;
									break;
								}
							}
							// The index advances only for columns that passed both skip checks.
							// This mirrors how Load appended them.
							++colCount;
						}
					}

					// The height is measured again after the row is filled, so a wrapped
					// multi-line comment gets its full height. The measured value then carries to
					// the next row as its starting height.
					rowHeigth = fpsStatusHistory.Sheets[0].Rows[i+incrementHelper].GetPreferredHeight();
					fpsStatusHistory.Sheets[0].Rows[i+incrementHelper].Height = rowHeigth;
				}
			}

			// The totals row is always added, even when there are no entries, and it has no Tag.
			fpsStatusHistory.Sheets[0].Rows.Count++;
			// The totals row index is the final row count minus one. With a previous-status row
			// and three entries, it is row 4.
			fpsStatusHistory.Sheets[0].Cells[fpsStatusHistory.Sheets[0].Rows.Count - 1, (int)ColHeaderStatusHistory.TimeStamp].Text = "Totals:";
			fpsStatusHistory.Sheets[0].Cells[fpsStatusHistory.Sheets[0].Rows.Count - 1, (int)ColHeaderStatusHistory.Time].Text = totalHours.TotalHours.ToString("F02");
		}

		#endregion

		#region Controls Events

		/// <summary>
		/// The designer also gives this button a Cancel DialogResult, so a modal caller sees
		/// Cancel.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Evaluated again on each read. The || operator stops at the first true check, so up to
		/// three security checks and one setting lookup run per read.
		/// </summary>
		private bool AllowStatusHistoryModifications
		{
			get
			{
				// Modifications are allowed when any of the three time privileges passes, or when
				// the company setting does not disable them.
				return
					EIOBoardData.DABoard.CheckSecurityObject( SecurityObject.StatusHistoryTime_AllowModifyPastTime, null, null )
				 || EIOBoardData.DABoard.CheckSecurityObject( SecurityObject.StatusHistoryTime_AllowModifyPresentTime, null, null )
				 || EIOBoardData.DABoard.CheckSecurityObject( SecurityObject.StatusHistoryTime_AllowModifyTimeWithin24Hour, null, null )
				 || !DACompanySettings.Settings.DisableStatusHistoryModifications;
				}
		}

		/// <summary>
		/// Opens the edit dialog in add mode. The dialog is limited to the selected range and
		/// starts at the start date. Only an OK result marks the form changed and reloads.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!AllowStatusHistoryModifications) {
					AdvMessageBoxExt.Show("You do not have the permission to modify the Status History.");
					return;
				}

				// A start date after the end date is rejected before the dialog opens.
				if (this.dtStartDate.Value > this.dtEndDate.Value)
				{
					AdvMessageBoxExt.Show("Please select valid date.");
					return;
				}

				using (StatusHistoryEditForm dlg = new StatusHistoryEditForm())
				{
					dlg.MaximumDate = dtEndDate.Value;
					dlg.MinimumDate = dtStartDate.Value;
					dlg.Text = "Add Status History";
					dlg.ContactName = cbName.Text;
					dlg.ContactSys = Convert.ToInt32(this.cbName.SelectedValue);
					dlg.StatusTime = dtStartDate.Value;

					if (dlg.ShowDialog() == DialogResult.OK)
					{
						this.isChanged = true;
						// The controls are disabled before the reload starts. The history
						// completion handler enables them again.
						HandleControls(true);
						this.bgwStatusHistory.RunWorkerAsync();
					}
				}
			}
			catch( Exception ex )
			{
				AdvMessageBoxExt.Show( ex );
			}
		}

		/// <summary>
		/// Fills the edit dialog from the active row. The row Tag gives the history key, and the
		/// cell Tags and text give the rest.
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!AllowStatusHistoryModifications) {
					AdvMessageBoxExt.Show("You do not have the permission to modify the Status History.");
					return;
				}

				if (this.dtStartDate.Value > this.dtEndDate.Value)
				{
					AdvMessageBoxExt.Show("Please select valid date.");
					return;
				}

				// With no active row, nothing happens.
				if (fpsStatusHistory.ActiveSheet.ActiveRow == null)
					return;

				// Row 0 with no Tag can only be the "(Previous Status)" row.
				if (fpsStatusHistory.ActiveSheet.ActiveRow.Index == 0
					&& fpsStatusHistory.ActiveSheet.ActiveRow.Tag == null)
				{
					AdvMessageBoxExt.Show("You cannot edit previous status.\nPlease select the day before to edit it.", "Workplace Error", AdvMessageBoxIcon.Error);
					return;
				}

				// A null Tag here can only be the totals row. A matching BackColor means the row
				// was drawn as deleted.
				if (fpsStatusHistory.ActiveSheet.ActiveRow.Tag == null
					|| fpsStatusHistory.ActiveSheet.ActiveRow.BackColor == tbDeletedColor.BackColor)
				{
					AdvMessageBoxExt.Show("\nYou can only edit a non deleted status", "Workplace Info", AdvMessageBoxIcon.Information);
					return;
				}
				using (StatusHistoryEditForm dlg = new StatusHistoryEditForm())
				{
					dlg.Text = "Edit Status History";
					dlg.MaximumDate = this.dtEndDate.Value;
					dlg.MinimumDate = this.dtStartDate.Value;
					dlg.ContactName = this.cbName.Text;
					dlg.ContactSys = Convert.ToInt32(this.cbName.SelectedValue);
					// The row Tag is the StatusHistorySys string written by ShowStatusHistory.
					dlg.StatusHistorySys = Convert.ToInt32(fpsStatusHistory.Sheets[0].ActiveRow.Tag);
					int j = fpsStatusHistory.Sheets[0].ActiveRow.Index;
					dlg.SelectedLocation = fpsStatusHistory.Sheets[0].Cells[j, (int)ColHeaderStatusHistory.Location].Tag;
					dlg.SelectedCustomer = fpsStatusHistory.Sheets[0].Cells[j, (int)ColHeaderStatusHistory.Account].Tag;
					dlg.StatusSys = Convert.ToInt32(fpsStatusHistory.Sheets[0].Cells[j, (int) ColHeaderStatusHistory.Status].Tag);
					// Parses the formatted time text kept in the Tag. The StatusTime format
					// therefore has to stay readable by Convert.ToDateTime.
					dlg.StatusTime = Convert.ToDateTime(fpsStatusHistory.Sheets[0].Cells[j, (int) ColHeaderStatusHistory.TimeStamp].Tag);
					// Takes the shown comment text, which is the formatted value and may be the
					// column's default text when the stored comment was empty.
					dlg.Comment = this.fpsStatusHistory.Sheets[0].Cells[j, (int) ColHeaderStatusHistory.Comment].Text;

					if (dlg.ShowDialog() == DialogResult.OK)
					{
						this.isChanged = true;
						// The controls stay disabled while the reload runs. The completion handler
						// enables them again.
						HandleControls(true);
						this.bgwStatusHistory.RunWorkerAsync();
					}
				}
			}
			catch( Exception ex )
			{
				AdvMessageBoxExt.Show( ex );
			}
		}
		
		/// <summary>
		/// Needs a selected contact and a valid range. It clears the grid before the history worker
		/// starts.
		/// </summary>
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			if(this.cbName.SelectedIndex == -1)
			{
				AdvMessageBoxExt.Show("\nPlease select a contact.");
				return;						
			}
			if (this.dtStartDate.Value > this.dtEndDate.Value)
			{
				AdvMessageBoxExt.Show("Please select valid date.");
				return;
			}

			fpsStatusHistory.Sheets[0].Rows.Count = 0;
			this.bgwStatusHistory.RunWorkerAsync();
			HandleControls(true);
		}

		/// <summary>
		/// A Win32Exception is reported as a printer failure. Any other exception is shown as it
		/// is.
		/// </summary>
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				fpsStatusHistory.SafePrint(fpsStatusHistory);
			}
			catch( Win32Exception )
			{
				AdvMessageBoxExt.Show( "Failed to contact the printer.", "Workplace Error", AdvMessageBoxIcon.Error );
			}
			catch( Exception ex )
			{
				AdvMessageBoxExt.Show( ex );
			}
		}

		#endregion

		#region Controls Event Handlers

		/// <summary>
		/// Builds the contact list query on a worker thread. The result lands in dsContactList for
		/// the completion handler.
		/// </summary>
		private void bgwContacts_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			if( !EIOBoardData.IsLoggedIn() && ( EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost ) )
				return;

			try
			{
				// When any of these privileges passes, an Admin's contact list is not narrowed by
				// ContactSys. Guests and Contacts are always narrowed by it.
				bool securityPrivilegeContactCurrentOnly = 
					EIOBoardData.DABoard.CheckSecurityObject( SecurityObject.StatusHistoryTime_AllowModifyPastTime, null, null )
				 || EIOBoardData.DABoard.CheckSecurityObject( SecurityObject.StatusHistoryTime_AllowModifyPresentTime, null, null )
				 || EIOBoardData.DABoard.CheckSecurityObject( SecurityObject.StatusHistoryTime_AllowModifyTimeWithin24Hour, null, null );
				
				// The list always starts with OrganizationSys, then Guest and UserTypeSys. An
				// Admin with any time privilege sends three items, and every other case sends
				// four.
				Parameters = new ArrayList<Item>();
				Parameters.Add( new Item( "OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys ) );

				switch( this.UserType )
				{
					case UserTypes.Admin:
						Parameters.Add( new Item( "Guest", 0 ) );
						Parameters.Add( new Item( "UserTypeSys", (int) UserTypes.Admin ) );
						if (!securityPrivilegeContactCurrentOnly)
						    Parameters.Add( new Item( "ContactSys", ContactSys ) );
						break;
					case UserTypes.Guest:
						Parameters.Add( new Item( "Guest", 1 ) );
						Parameters.Add( new Item( "UserTypeSys", (int) UserTypes.Guest ) );
						Parameters.Add( new Item( "ContactSys", ContactSys ) );
						break;
					case UserTypes.Contact:
						Parameters.Add( new Item( "Guest", 0 ) );
						Parameters.Add( new Item( "UserTypeSys", (int) UserTypes.Contact ) );
						Parameters.Add( new Item( "ContactSys", ContactSys ) );
						break;
				}

				// A null result leaves the combo without a data source. The completion handler
				// still runs and starts the history load.
				dsContactList = EIOBoardData.DABoard.GetContactList( Parameters );
				if( dsContactList == null )
					return;
				// A computed column builds the display name in the company's name order. It is
				// used both as the combo's display member and as its sort key.
				if (DACompanySettings.Settings.SortOrder == NameOrder.LastName)
					dsContactList.Tables[0].Columns.Add(new System.Data.DataColumn("OrderedFirstLastName", typeof(string), "LastName+', '+FirstName"));
				else
					dsContactList.Tables[0].Columns.Add(new System.Data.DataColumn("OrderedFirstLastName", typeof(string), "FirstName+' '+LastName"));
				
			}
			catch( Exception ex )
			{
				AdvMessageBoxExt.Show( ex );
			}
		}

		/// <summary>
		/// Binds the combo, selects ContactSys, and only then starts the history worker.
		/// </summary>
		private void bgwContacts_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			try
			{
				if(e.Cancelled )
					return;
				if(!this.IsHandleCreated || this.IsDisposed )
					return;

				if(this.InvokeRequired)
				{
					BeginInvoke( new MethodInvoker(() => bgwContacts_RunWorkerCompleted(sender,e)) );
					return;
				}

				if( e.Error != null )
				{
					AdvMessageBoxExt.Show( e.Error );
					return;
				}

				// The display and value members are set before DataSource, so the combo binds with
				// the right fields.
				this.cbName.DisplayMember = "OrderedFirstLastName";
				this.cbName.ValueMember = "ContactSys";
				if( this.dsContactList != null )
				{
					// The sort goes on the table's DefaultView, which is the view the combo shows
					// when bound to the table.
					this.dsContactList.Tables[0].DefaultView.Sort = "OrderedFirstLastName ASC";
					this.cbName.DataSource = dsContactList.Tables[0];
				}
				// ContactSys is set before the change handler is attached, so the binding that
				// happens while the data source is assigned cannot overwrite it.
				this.cbName.SelectedValue = ContactSys;
				this.cbName.SelectedValueChanged += new EventHandler(cbName_SelectedValueChanged);
			}
			catch(Exception ex)
			{
				AdvMessageBoxExt.Show( ex );
				return;
			}
			// Reached only when setup did not throw. A failure shows its message and leaves the
			// grid empty.
			bgwStatusHistory.RunWorkerAsync();
		}

		/// <summary>
		/// Changing the selection only records the new contact. The grid reloads only when Show is
		/// pressed.
		/// </summary>
		private void cbName_SelectedValueChanged(object sender, EventArgs e)
		{
			// SelectedValue can be null while the combo is being rebound, and that case is
			// ignored.
			if(this.cbName.SelectedValue != null)
				_contactSys = Convert.ToInt32(this.cbName.SelectedValue);
		}

		private void btnOneWeek_Click(object sender, System.EventArgs e)
        {
            // Adding 6 days makes a 7-day range, counting the start day.
            this.dtEndDate.Value = this.dtStartDate.Value.AddDays(6);
		}

		private void btnTwoWeek_Click(object sender, System.EventArgs e)
		{
			// Adding 13 days makes a 14-day range, counting the start day.
			this.dtEndDate.Value = this.dtStartDate.Value.AddDays(13);
		}

		/// <summary>
		/// Checks permission, rejects the previous-status, totals and deleted rows, and asks for
		/// confirmation before the delete worker starts.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!AllowStatusHistoryModifications) {
					AdvMessageBoxExt.Show("You do not have the permission to modify the Status History.");
					return;
				}

				if (fpsStatusHistory.ActiveSheet.ActiveRow.Tag == null
					|| fpsStatusHistory.ActiveSheet.ActiveRow.BackColor == tbDeletedColor.BackColor)
				{
					AdvMessageBoxExt.Show("\nYou can only delete a non deleted status", "Workplace Info", AdvMessageBoxIcon.Information);
					return;
				}
				// Only Yes marks the form changed and starts the delete. No leaves everything as
				// it is.
				if (MessageBox.Show("Are you sure you want to delete the selected status?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					this.isChanged = true;
					// Controls stay disabled while the delete runs, so the active row it reads
					// cannot change underneath it.
					HandleControls(true);
					bgwDeleteStatusHistory.RunWorkerAsync();
				} 
			}
			catch( Exception ex )
			{
				AdvMessageBoxExt.Show( ex );
			}
		}

		/// <summary>
		/// Sends a delete request for the active row's key. The completion handler then reloads the
		/// grid.
		/// </summary>
		private void bgwDeleteStatusHistory_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			if( !EIOBoardData.IsLoggedIn() && ( EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost ) )
				return;

			try
			{
				Parameters = new ArrayList<Item>();
				// The action code tells UpdateStatusHistory that this is a delete, not an add or
				// edit.
				Parameters.Add( new Item( "AddEditDeleteAction", (int) AddEditDelete.Delete ) );
				// The row Tag is the StatusHistorySys of the selected row. The other fields are
				// passed as DBNull because only the key matters for a delete.
				Parameters.Add( new Item( "StatusHistorySys", fpsStatusHistory.ActiveSheet.ActiveRow.Tag ) );
				Parameters.Add( new Item( "ContactSys", DBNull.Value ) );
				Parameters.Add( new Item( "StatusSys", DBNull.Value ) );
				Parameters.Add( new Item( "ActionDate", DBNull.Value ) );
				Parameters.Add( new Item( "Comment", DBNull.Value ) );
				// The current user is passed with the delete request.
				Parameters.Add( new Item( "UserSys", EIOBoardData.DABoard.CurrentUser.UserSys ) );

				// The returned data set is stored but not read anywhere else in this form.
				dsDeleteStatusHistory = EIOBoardData.DABoard.UpdateStatusHistory( Parameters );
			}
			catch( Exception ex )
			{
				AdvMessageBoxExt.Show( ex );
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Re-posts itself to the UI thread when needed, then starts the history reload.
		/// </summary>
		private void bgwDeleteStatusHistory_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if(this.InvokeRequired)
			{
				BeginInvoke( new MethodInvoker(() => bgwDeleteStatusHistory_RunWorkerCompleted(sender,e)) );
				return;
			}
			// Reloads the history after a delete attempt in every case, so the grid shows what was
			// stored.
			bgwStatusHistory.RunWorkerAsync();
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Opens the help topic for this screen through the board's help helper.
				EIOBoardData.OpenHelp("Review_Time.htm#StatusHistoryReview");
			}
			catch( Exception ex )
			{
				AdvMessageBoxExt.Show( ex );
			}
		}
		#endregion

		#region Other Form Events

		/// <summary>
		/// Key handling relies on KeyPreview being on, so the form sees keys before the grid does.
		/// Print, Add and Delete shortcuts act only when their button is enabled.
		/// </summary>
		private void StatusHistoryReviewForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Keys already handled by a control further down are left alone.
				if (e.Handled)
					return;

				if (e.KeyCode == Keys.F1)
				{
					// F1 opens help without any enabled check, since Help is never disabled.
					btnHelp_Click(sender, e);
				}
				else if (e.KeyCode == Keys.P && e.Control && this.btnPrint.Enabled)
				{
					btnPrint_Click(sender, e);
				}
				else if (e.KeyCode == Keys.Insert && this.btnAdd.Enabled)
				{
					btnAdd_Click(sender, e);
				}
				else if (e.KeyCode == Keys.Delete && this.btnDelete.Enabled)
				{
					btnDelete_Click(sender, e);
				}
				else
					return;

				// Handled is set only when a shortcut actually ran. Other keys pass through
				// unchanged.
				e.Handled = true;

			}
			catch( Exception ex )
			{
				AdvMessageBoxExt.Show( ex );
			}
		}

		#endregion

		/// <summary>
		/// Double-clicking a real history row opens the same edit path as the Edit button.
		/// </summary>
		private void fpsStatusHistory_CellDoubleClick(object sender, FarPoint.Win.Spread.CellClickEventArgs e)
		{
			try
			{
				// Double-click edits only real history rows, and only when modification is
				// allowed.
				if (fpsStatusHistory.ActiveSheet.ActiveRow.Tag == null || !AllowStatusHistoryModifications)
					return;

				// PerformClick goes through btnEdit_Click, so its date and row checks still apply.
				btnEdit.PerformClick();
			}
			catch( Exception ex )
			{
				AdvMessageBoxExt.Show( ex );
			}
		}

		/// <summary>
		/// Also called from the history completion handler with null arguments. The arguments are
		/// never read.
		/// </summary>
		private void fpsStatusHistory_SelectionChanged(object sender, FarPoint.Win.Spread.SelectionChangedEventArgs e)
		{
			try
			{
				// A null Tag marks the previous-status row or the totals row, and neither can be
				// edited or deleted.
				if (fpsStatusHistory.ActiveSheet.ActiveRow.Tag == null)
					btnDelete.Enabled = btnEdit.Enabled = false;
				else
					btnDelete.Enabled = btnEdit.Enabled = true;
			}
			catch( Exception ex )
			{
				AdvMessageBoxExt.Show( ex );
			}
		}
		#region Misc

		/// <summary>
		/// Returns an empty string when there is no matching option.
		/// </summary>
		private string GetCustomColumnOptionName(int customColumnSys, int customColumnOptionSys)
		{
			// Both the column key and the option key must match. The first matching option wins.
			if (this.customColumnOptions != null)
			{
				foreach (BDCustomColumnOptions customColumnOption in this.customColumnOptions)
				{
					if (customColumnOption.CustomColumnSys == customColumnSys && customColumnOption.CustomColumnOptionSys == customColumnOptionSys)
						return customColumnOption.OptionName;
				}
			}
			return String.Empty;
		}


		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here. The two row fonts are disposed in
			// DestroyHandle.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base Form disposal runs whether or not disposing is true.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			FarPoint.Win.Spread.CellType.TextCellType textCellType1 = new FarPoint.Win.Spread.CellType.TextCellType();
			this.cbName = new System.Windows.Forms.ComboBox();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.tbDeletedColor = new System.Windows.Forms.TextBox();
			this.tbModifiedColor = new System.Windows.Forms.TextBox();
			this.btnTwoWeek = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.btnOneWeek = new System.Windows.Forms.Button();
			this.btnShow = new System.Windows.Forms.Button();
			this.dtStartDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.grpLengend = new System.Windows.Forms.GroupBox();
			this.lblTo = new System.Windows.Forms.Label();
			this.lblDateRange = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.fpsStatusHistory = new FarPoint.Win.Spread.FpSpread();
			this.fpsStatusHistory_Sheet1 = new FarPoint.Win.Spread.SheetView();
			this.bgwStatusHistory = new System.ComponentModel.BackgroundWorker();
			this.dtEndDate = new System.Windows.Forms.DateTimePicker();
			this.bgwContacts = new System.ComponentModel.BackgroundWorker();
			this.bgwDeleteStatusHistory = new System.ComponentModel.BackgroundWorker();
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.grpLengend.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fpsStatusHistory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fpsStatusHistory_Sheet1)).BeginInit();
			this.SuspendLayout();
			// 
			// cbName
			// 
			this.cbName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbName.FormattingEnabled = true;
			this.cbName.Location = new System.Drawing.Point(309, 19);
			this.cbName.Name = "cbName";
			this.cbName.Size = new System.Drawing.Size(219, 21);
			this.cbName.TabIndex = 2;
			// 
			// btnPrint
			// 
			this.btnPrint.Image = global::CydeDor.Properties.Resources.Printer16;
			this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnPrint.Location = new System.Drawing.Point(320, 489);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(75, 24);
			this.btnPrint.TabIndex = 15;
			this.btnPrint.Text = "&Print";
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDelete.Location = new System.Drawing.Point(243, 489);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(75, 24);
			this.btnDelete.TabIndex = 14;
			this.btnDelete.Text = "&Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Image = global::CydeDor.Properties.Resources.Edit16;
			this.btnEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnEdit.Location = new System.Drawing.Point(166, 489);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(75, 24);
			this.btnEdit.TabIndex = 13;
			this.btnEdit.Text = "&Edit";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAdd.Location = new System.Drawing.Point(89, 489);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(75, 24);
			this.btnAdd.TabIndex = 12;
			this.btnAdd.Text = "&Add";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// tbDeletedColor
			// 
			this.tbDeletedColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(205)))), ((int)(((byte)(239)))));
			this.tbDeletedColor.Enabled = false;
			this.tbDeletedColor.Location = new System.Drawing.Point(65, 43);
			this.tbDeletedColor.Name = "tbDeletedColor";
			this.tbDeletedColor.Size = new System.Drawing.Size(122, 20);
			this.tbDeletedColor.TabIndex = 3;
			// 
			// tbModifiedColor
			// 
			this.tbModifiedColor.BackColor = System.Drawing.Color.Yellow;
			this.tbModifiedColor.Enabled = false;
			this.tbModifiedColor.Location = new System.Drawing.Point(65, 19);
			this.tbModifiedColor.Name = "tbModifiedColor";
			this.tbModifiedColor.Size = new System.Drawing.Size(122, 20);
			this.tbModifiedColor.TabIndex = 1;
			// 
			// btnTwoWeek
			// 
			this.btnTwoWeek.Location = new System.Drawing.Point(609, 42);
			this.btnTwoWeek.Name = "btnTwoWeek";
			this.btnTwoWeek.Size = new System.Drawing.Size(75, 24);
			this.btnTwoWeek.TabIndex = 9;
			this.btnTwoWeek.Text = "Two Weeks";
			this.btnTwoWeek.UseVisualStyleBackColor = true;
			this.btnTwoWeek.Click += new System.EventHandler(this.btnTwoWeek_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 47);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(47, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Deleted:";
			// 
			// btnOneWeek
			// 
			this.btnOneWeek.Location = new System.Drawing.Point(533, 42);
			this.btnOneWeek.Name = "btnOneWeek";
			this.btnOneWeek.Size = new System.Drawing.Size(75, 24);
			this.btnOneWeek.TabIndex = 8;
			this.btnOneWeek.Text = "One Week";
			this.btnOneWeek.UseVisualStyleBackColor = true;
			this.btnOneWeek.Click += new System.EventHandler(this.btnOneWeek_Click);
			// 
			// btnShow
			// 
			this.btnShow.Image = global::CydeDor.Properties.Resources.RefreshAlt16;
			this.btnShow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnShow.Location = new System.Drawing.Point(534, 18);
			this.btnShow.Name = "btnShow";
			this.btnShow.Size = new System.Drawing.Size(75, 24);
			this.btnShow.TabIndex = 7;
			this.btnShow.Text = "   Sho&w";
			this.btnShow.UseVisualStyleBackColor = true;
			this.btnShow.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// dtStartDate
			// 
			this.dtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtStartDate.Location = new System.Drawing.Point(309, 43);
			this.dtStartDate.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
			this.dtStartDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtStartDate.Name = "dtStartDate";
			this.dtStartDate.Size = new System.Drawing.Size(100, 20);
			this.dtStartDate.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(50, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Modified:";
			// 
			// grpLengend
			// 
			this.grpLengend.Controls.Add(this.tbDeletedColor);
			this.grpLengend.Controls.Add(this.tbModifiedColor);
			this.grpLengend.Controls.Add(this.label2);
			this.grpLengend.Controls.Add(this.label1);
			this.grpLengend.Location = new System.Drawing.Point(8, 3);
			this.grpLengend.Name = "grpLengend";
			this.grpLengend.Size = new System.Drawing.Size(201, 77);
			this.grpLengend.TabIndex = 0;
			this.grpLengend.TabStop = false;
			this.grpLengend.Text = "Legend";
			// 
			// lblTo
			// 
			this.lblTo.AutoSize = true;
			this.lblTo.Location = new System.Drawing.Point(410, 47);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(23, 13);
			this.lblTo.TabIndex = 5;
			this.lblTo.Text = "To:";
			// 
			// lblDateRange
			// 
			this.lblDateRange.AutoSize = true;
			this.lblDateRange.Location = new System.Drawing.Point(239, 47);
			this.lblDateRange.Name = "lblDateRange";
			this.lblDateRange.Size = new System.Drawing.Size(68, 13);
			this.lblDateRange.TabIndex = 3;
			this.lblDateRange.Text = "Date Range:";
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(239, 24);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(38, 13);
			this.lblName.TabIndex = 1;
			this.lblName.Text = "Name:";
			// 
			// fpsStatusHistory
			// 
			this.fpsStatusHistory.AccessibleDescription = "";
			this.fpsStatusHistory.AllowColumnMove = true;
			this.fpsStatusHistory.AllowRowMove = true;
			this.fpsStatusHistory.BackColor = System.Drawing.SystemColors.Control;
			this.fpsStatusHistory.ColumnSplitBoxPolicy = FarPoint.Win.Spread.SplitBoxPolicy.Never;
			this.fpsStatusHistory.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
			this.fpsStatusHistory.Location = new System.Drawing.Point(8, 86);
			this.fpsStatusHistory.Name = "fpsStatusHistory";
			this.fpsStatusHistory.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.fpsStatusHistory.RowSplitBoxPolicy = FarPoint.Win.Spread.SplitBoxPolicy.Never;
			this.fpsStatusHistory.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsStatusHistory_Sheet1});
			this.fpsStatusHistory.Size = new System.Drawing.Size(801, 389);
			this.fpsStatusHistory.TabIndex = 10;
			this.fpsStatusHistory.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
			this.fpsStatusHistory.SelectionChanged += new FarPoint.Win.Spread.SelectionChangedEventHandler(this.fpsStatusHistory_SelectionChanged);
			this.fpsStatusHistory.CellDoubleClick += new FarPoint.Win.Spread.CellClickEventHandler(this.fpsStatusHistory_CellDoubleClick);
			// 
			// fpsStatusHistory_Sheet1
			// 
			this.fpsStatusHistory_Sheet1.Reset();
			this.fpsStatusHistory_Sheet1.SheetName = "Sheet1";
			this.fpsStatusHistory_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
			this.fpsStatusHistory_Sheet1.ColumnCount = 7;
			this.fpsStatusHistory_Sheet1.RowCount = 0;
			this.fpsStatusHistory_Sheet1.AutoGenerateColumns = false;
			this.fpsStatusHistory_Sheet1.ColumnHeader.Cells.Get(0, 0).Value = "Time Stamp";
			this.fpsStatusHistory_Sheet1.ColumnHeader.Cells.Get(0, 1).Value = "Status";
			this.fpsStatusHistory_Sheet1.ColumnHeader.Cells.Get(0, 2).Value = "Paid";
			this.fpsStatusHistory_Sheet1.ColumnHeader.Cells.Get(0, 3).Value = "Return";
			this.fpsStatusHistory_Sheet1.ColumnHeader.Cells.Get(0, 4).Value = "Comment";
			this.fpsStatusHistory_Sheet1.ColumnHeader.Cells.Get(0, 5).Value = "Changed By";
			this.fpsStatusHistory_Sheet1.ColumnHeader.Cells.Get(0, 6).Value = "Time";
			this.fpsStatusHistory_Sheet1.Columns.Get(0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
			this.fpsStatusHistory_Sheet1.Columns.Get(0).Label = "Time Stamp";
			this.fpsStatusHistory_Sheet1.Columns.Get(0).Width = 146F;
			this.fpsStatusHistory_Sheet1.Columns.Get(1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
			this.fpsStatusHistory_Sheet1.Columns.Get(1).Label = "Status";
			this.fpsStatusHistory_Sheet1.Columns.Get(1).VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
			this.fpsStatusHistory_Sheet1.Columns.Get(1).Width = 121F;
			this.fpsStatusHistory_Sheet1.Columns.Get(2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
			this.fpsStatusHistory_Sheet1.Columns.Get(2).Label = "Paid";
			this.fpsStatusHistory_Sheet1.Columns.Get(2).VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
			this.fpsStatusHistory_Sheet1.Columns.Get(2).Width = 42F;
			this.fpsStatusHistory_Sheet1.Columns.Get(3).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
			this.fpsStatusHistory_Sheet1.Columns.Get(3).Label = "Return";
			this.fpsStatusHistory_Sheet1.Columns.Get(3).Width = 121F;
			this.fpsStatusHistory_Sheet1.Columns.Get(4).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
			this.fpsStatusHistory_Sheet1.Columns.Get(4).Label = "Comment";
			this.fpsStatusHistory_Sheet1.Columns.Get(4).Width = 159F;
			this.fpsStatusHistory_Sheet1.Columns.Get(5).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
			this.fpsStatusHistory_Sheet1.Columns.Get(5).Label = "Changed By";
			this.fpsStatusHistory_Sheet1.Columns.Get(5).Width = 109F;
			this.fpsStatusHistory_Sheet1.Columns.Get(6).CellType = textCellType1;
			this.fpsStatusHistory_Sheet1.Columns.Get(6).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
			this.fpsStatusHistory_Sheet1.Columns.Get(6).Label = "Time";
			this.fpsStatusHistory_Sheet1.Columns.Get(6).Width = 81F;
			this.fpsStatusHistory_Sheet1.DefaultStyle.Parent = "DataAreaDefault";
			this.fpsStatusHistory_Sheet1.DefaultStyle.VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
			this.fpsStatusHistory_Sheet1.OperationMode = FarPoint.Win.Spread.OperationMode.ReadOnly;
			this.fpsStatusHistory_Sheet1.PrintInfo.ShowPrintDialog = true;
			this.fpsStatusHistory_Sheet1.RowHeader.Columns.Default.Resizable = false;
			this.fpsStatusHistory_Sheet1.RowHeader.Visible = false;
			this.fpsStatusHistory_Sheet1.SelectionPolicy = FarPoint.Win.Spread.Model.SelectionPolicy.Single;
			this.fpsStatusHistory_Sheet1.SelectionUnit = FarPoint.Win.Spread.Model.SelectionUnit.Row;
			this.fpsStatusHistory_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
			this.fpsStatusHistory.SetActiveViewport(0, 1, 0);
			// 
			// bgwStatusHistory
			// 
			this.bgwStatusHistory.WorkerSupportsCancellation = true;
			this.bgwStatusHistory.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwStatusHistory_DoWork);
			this.bgwStatusHistory.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwStatusHistory_RunWorkerCompleted);
			// 
			// dtEndDate
			// 
			this.dtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtEndDate.Location = new System.Drawing.Point(433, 43);
			this.dtEndDate.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
			this.dtEndDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtEndDate.Name = "dtEndDate";
			this.dtEndDate.Size = new System.Drawing.Size(95, 20);
			this.dtEndDate.TabIndex = 6;
			// 
			// bgwContacts
			// 
			this.bgwContacts.WorkerSupportsCancellation = true;
			this.bgwContacts.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwContacts_DoWork);
			this.bgwContacts.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwContacts_RunWorkerCompleted);
			// 
			// bgwDeleteStatusHistory
			// 
			this.bgwDeleteStatusHistory.WorkerSupportsCancellation = true;
			this.bgwDeleteStatusHistory.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwDeleteStatusHistory_DoWork);
			this.bgwDeleteStatusHistory.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwDeleteStatusHistory_RunWorkerCompleted);
			// 
			// btnHelp
			// 
			this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnHelp.Image = global::CydeDor.Properties.Resources.Help16;
			this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnHelp.Location = new System.Drawing.Point(8, 489);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(75, 24);
			this.btnHelp.TabIndex = 11;
			this.btnHelp.Text = "&Help";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
			this.btnClose.FlatAppearance.BorderSize = 0;
			this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
			this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(143)))), ((int)(((byte)(143)))));
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnClose.ForeColor = System.Drawing.Color.White;
			this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnClose.Location = new System.Drawing.Point(737, 481);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 35);
			this.btnClose.TabIndex = 28;
			this.btnClose.Text = "&Close";
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// StatusHistoryReviewForm
			// 
			this.AcceptButton = this.btnShow;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(817, 521);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.fpsStatusHistory);
			this.Controls.Add(this.cbName);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnTwoWeek);
			this.Controls.Add(this.btnOneWeek);
			this.Controls.Add(this.btnShow);
			this.Controls.Add(this.dtEndDate);
			this.Controls.Add(this.dtStartDate);
			this.Controls.Add(this.grpLengend);
			this.Controls.Add(this.lblTo);
			this.Controls.Add(this.lblDateRange);
			this.Controls.Add(this.lblName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StatusHistoryReviewForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Status History Review";
			this.Load += new System.EventHandler(this.StatusHistoryReviewForm_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.StatusHistoryReviewForm_KeyUp);
			this.grpLengend.ResumeLayout(false);
			this.grpLengend.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fpsStatusHistory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fpsStatusHistory_Sheet1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
