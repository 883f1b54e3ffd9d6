/*
 * Loads one contact's future statuses for a chosen date range, shows them in a read-only grid, and
 * offers add, edit, delete and print. LoadFutureStatuses stores the contact and editing flag, then
 * RunBWLoadData starts the background worker. DoWork refills the shared custom-column lists and
 * returns the status DataSet, and the completion handler passes it to OnDataLoadedFromDB on the UI
 * thread. That method rebuilds dtFutureStatuses and the grid rows in the same order, so a selected
 * grid row index also indexes the table in RefreshButtonState and the edit and delete handlers.
 * Changing either date picker reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using HelperLibrary;
using GlobalLibrary;
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;

namespace CydeDor.ContactDetails
{
    public partial class FutureStatusesUC : UserControl
    {
        /// <summary>
        /// Contact whose statuses are shown; DoWork reads its ContactSys and printing uses its
        /// ToString. It stays null until LoadFutureStatuses receives a non-null user, and until
        /// then the date pickers' reloads return early.
        /// </summary>
        private UserInfo selectedUser;
        /// <summary>
        /// Passed in by the caller; enables Add outright, and Edit and Delete together with the
        /// row's processed state.
        /// </summary>
        private bool isEditingStatus = false;
        /// <summary>
        /// Computed once in the constructor; when false, rows whose Processed value is "1" cannot
        /// be edited or deleted.
        /// </summary>
        private bool isUpdateProcessed = false;
        /// <summary>
        /// Refilled by DoWork on the worker thread and read on the UI thread by OnDataLoadedFromDB
        /// and the formatting helpers, which run only after the worker has completed.
        /// </summary>
        private ArrayList<BDCustomColumns> customColumns = new ArrayList<BDCustomColumns>();
        /// <summary>
        /// Custom column values for all loaded statuses, matched to a row by CustomColumnSys and
        /// FutureStatusSys.
        /// </summary>
        private ArrayList<BDFutureStatusColumnValues> futureStatusColumnValues = new ArrayList<BDFutureStatusColumnValues>();
        /// <summary>
        /// Options used to turn a stored option number into its display name for CustomData
        /// columns.
        /// </summary>
        private ArrayList<BDCustomColumnOptions> customColumnOptions = new ArrayList<BDCustomColumnOptions>();

        public FutureStatusesUC()
        {
            InitializeComponent();
            // At design time, or before the board data exists, the control keeps its designer
            // defaults and skips the key hook, default dates and grid colors.
            if (DesignMode
                || EIOBoardData.DASettings == null
                || EIOBoardData.DABoard == null)
                return;

            try
            {
                buttonDelete.Image = Properties.ResourcesEx.StatusX16;
                buttonAdd.Image = Properties.ResourcesEx.StatusAdd16;

                // Paired with the Disposed handler, which removes the same key hook with the same
                // arguments.
                this.Disposed += new EventHandler(FutureStatusesUC_Disposed);
                EIOBoardData.SubscribeEvent(this.Controls, FutureStatusesUC_KeyUp, true);

                // The round trip through ToShortDateString drops the time of day, so at 15:42 the
                // range becomes today 00:00 to 00:00 fourteen days later. Setting Value raises
                // ValueChanged, but selectedUser is still null then, so no load starts. The From
                // picker is set first, which makes today the To picker's MinDate and then today
                // plus fourteen days its MaxDate.
                dateTimePickerFromDate.Value = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                dateTimePickerToDate.Value = Convert.ToDateTime(DateTime.Now.ToShortDateString()).AddDays(14);

                Boolean authorized = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.TimeStampEdit);
                // Processed rows stay editable unless the company setting disables it, and a user
                // granted TimeStampEdit may edit them even then.
                isUpdateProcessed = !DACompanySettings.Settings.DisableEditDeleteFutureStatus || authorized;
                // The chained assignment gives normal and alternating rows the same selection
                // color.
                dataGridViewFutureStatuses.DefaultCellStyle.SelectionBackColor = dataGridViewFutureStatuses.AlternatingRowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridViewFutureStatuses.DefaultCellStyle.BackColor = Global.BoardGridFirstColor;
                dataGridViewFutureStatuses.AlternatingRowsDefaultCellStyle.BackColor = EIOBoardData.DASettings.AlternateRowColor;

            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        void FutureStatusesUC_Disposed(object sender, EventArgs e)
        {
            // Undoes both the self-subscription and the key hook, so a disposed control keeps no
            // handlers on its children.
            this.Disposed -= new EventHandler(FutureStatusesUC_Disposed);
            EIOBoardData.UnsubscribeEvent(this.Controls, FutureStatusesUC_KeyUp, true);
        }

        /// <summary>
        /// A null user returns before the grid is cleared, so the rows already shown stay in place.
        /// Clearing happens at once, but dtFutureStatuses keeps the old table until the worker's
        /// result arrives; with no grid rows selected meanwhile, the buttons that index that table
        /// stay disabled.
        /// </summary>
        public void LoadFutureStatuses(UserInfo selectedUser, Boolean isEditingStatus)
        {
            if (DesignMode)
                return;

            if (selectedUser == null) return;

            dataGridViewFutureStatuses.Rows.Clear();

            if (selectedUser == null) return;
            this.isEditingStatus = isEditingStatus;
            this.selectedUser = selectedUser;
            RunBWLoadData();
        }

        /// <summary>
        /// The first custom column mapped to this fixed column decides the format. With none, the
        /// value is converted as is, and DBNull becomes an empty string.
        /// </summary>
        String GetCustomColumnValueFormatted(CustomColumnMappedColumn mappedColumn, Object value)
        {
            if (customColumns != null)
                foreach (BDCustomColumns customCol in customColumns)
                    if (customCol.MappedColumn == mappedColumn)
                        return GetCustomColumnValueFormatted(customCol, value);

            return Convert.ToString(value);
        }

        String GetCustomColumnValueFormatted(BDCustomColumns customCol, Object value)
        {
            // A null DefaultText becomes an empty string, so an empty formatted result never
            // returns null.
            String defaultValue = customCol.DefaultText ?? string.Empty;
            String formattedValue = DACustomColumns.GetColumnValueFormatted(customCol, value);
            if (String.IsNullOrEmpty(formattedValue))
                formattedValue = defaultValue;
            return formattedValue;
        }



        private void OnDataLoadedFromDB(DataSet dsTemp)
        {
            // A null or table-less result leaves an empty table, so later lookups by name still
            // have a table to work on.
            if (dsTemp != null && dsTemp.Tables.Count > 0)
            {
                dtFutureStatuses = dsTemp.Tables[0];

                // Columns the query did not return are added here filled with DBNull, so the
                // lookups by name below read empty strings instead of throwing.
                if (dtFutureStatuses.Columns.IndexOf("FutureStatusSys") == -1)
                    dtFutureStatuses.Columns.Add("FutureStatusSys");
                if (dtFutureStatuses.Columns.IndexOf("DateUpdated") == -1)
                    dtFutureStatuses.Columns.Add("DateUpdated");
                if (dtFutureStatuses.Columns.IndexOf("StartDate") == -1)
                    dtFutureStatuses.Columns.Add("StartDate");
                if (dtFutureStatuses.Columns.IndexOf("Status") == -1)
                    dtFutureStatuses.Columns.Add("Status");
                if (dtFutureStatuses.Columns.IndexOf("DateReturning") == -1)
                    dtFutureStatuses.Columns.Add("DateReturning");
                if (dtFutureStatuses.Columns.IndexOf("AutoReturnStatus1") == -1)
                    dtFutureStatuses.Columns.Add("AutoReturnStatus1");
                if (dtFutureStatuses.Columns.IndexOf("Comment") == -1)
                    dtFutureStatuses.Columns.Add("Comment");
                if (dtFutureStatuses.Columns.IndexOf("Processed") == -1)
                    dtFutureStatuses.Columns.Add("Processed");
                if (dtFutureStatuses.Columns.IndexOf("StatusSys") == -1)
                    dtFutureStatuses.Columns.Add("StatusSys");

                // Masked string columns get neither a grid column nor a header. System, virtual or
                // hidden columns only rename the header of the fixed column they map to, which
                // covers three of them. Every other column is added once by its ColumnName, so
                // reloading does not add it twice.
                foreach (BDCustomColumns cc in customColumns)
                {
                    if (cc.SettingValueType == SettingValueTypes.String && cc.DataTypeFormat != null && cc.DataTypeFormat.StringDataFormat == StringDataFormats.Masked)
                        continue;

                    if (cc.IsSystem || cc.IsVirtual || !cc.IsVisible)
                    {
                        switch (cc.MappedColumn)
                        {
                            case CustomColumnMappedColumn.FutureStatusReturn:
                                ColumnReturn.HeaderText = cc.ColumnName;
                                break;
                            case CustomColumnMappedColumn.FutureStatusComment:
                                ColumnComment.HeaderText = cc.ColumnName;
                                break;
                            case CustomColumnMappedColumn.FutureStatusStatus:
                                ColumnStatus.HeaderText = cc.ColumnName;
                                break;
                        }
                    }
                    else if (!dataGridViewFutureStatuses.Columns.Contains(cc.ColumnName))
                    {
                        // Binary columns show as check boxes, and all other types as text columns
                        // with a minimum width of 60.
                        if (cc.SettingValueType == SettingValueTypes.Binary)
                        {
                            DataGridViewCheckBoxColumn dcc = new DataGridViewCheckBoxColumn();
                            dcc.DataPropertyName = cc.ColumnName;
                            dcc.Name = cc.ColumnName;
                            dcc.MinimumWidth = 30;
                            dataGridViewFutureStatuses.Columns.Add(dcc);
                        }
                        else
                        {
                            dataGridViewFutureStatuses.Columns.Add(cc.ColumnName, cc.ColumnName);
                            dataGridViewFutureStatuses.Columns[dataGridViewFutureStatuses.Columns.Count - 1].MinimumWidth = 60;
                        }
                    }
                }

                int rowIndex, futureStatusSys;
                BDStatus status;                

                // Grid rows are added in table order, which keeps grid row i and table row i
                // paired for later lookups by index.
                foreach (DataRow row in dtFutureStatuses.Rows)
                {
                    // An auto return whose ReturnStatusSys is "0" is shown as a return to the
                    // previous status instead of a named one.
                    if (row["AutoReturnStatus"].ToString() == "1" && row["ReturnStatusSys"].ToString() == "0")
                    {
                        row["AutoReturnStatus1"] = "[Previous Status]";
                    }

                    // Values follow the designer column order: processed icon, timestamp, start,
                    // return, status, auto return, comment. Custom columns appended after these
                    // start empty and are filled further down. Dates are parsed from their string
                    // form, and an empty one stays empty; the start date uses the same
                    // FutureStatusReturn mapping as the return date.
                    rowIndex = dataGridViewFutureStatuses.Rows.Add(new Object[] {
                        row["Processed"].ToString() == "1" ? Properties.ResourcesEx.Right16 : Properties.ResourcesEx.Close16,
                        row["DateUpdated"].ToString()==String.Empty ? String.Empty : GetCustomColumnValueFormatted( CustomColumnMappedColumn.Timestamp,Convert.ToDateTime(row["DateUpdated"].ToString())),
                        row["StartDate"].ToString()==String.Empty ? String.Empty : GetCustomColumnValueFormatted( CustomColumnMappedColumn.FutureStatusReturn, Convert.ToDateTime(row["StartDate"].ToString())),
                        row["DateReturning"].ToString()==String.Empty ? String.Empty : GetCustomColumnValueFormatted( CustomColumnMappedColumn.FutureStatusReturn, Convert.ToDateTime(row["DateReturning"].ToString())),
                        GetCustomColumnValueFormatted( CustomColumnMappedColumn.FutureStatusStatus, row["Status"]),
                        GetCustomColumnValueFormatted( CustomColumnMappedColumn.FutureStatusStatus, row["AutoReturnStatus1"]),
                        GetCustomColumnValueFormatted( CustomColumnMappedColumn.FutureStatusComment, row["Comment"])
                    });

                    // The status cell is colored by StatusSys, while the auto-return cell is
                    // colored by finding a status with the displayed name, so it is colored only
                    // when ItemByName finds one.
                    status = DAStatus.CurrentObject.ItemBySys(Convert.ToInt32(row["StatusSys"]));
                    if (status != null)
                        dataGridViewFutureStatuses.Rows[rowIndex].Cells[ColumnStatus.Name].Style.BackColor = status.ColorCode;

                    status = DAStatus.CurrentObject.ItemByName(Convert.ToString(row["AutoReturnStatus1"]));
                    if (status != null)
                        dataGridViewFutureStatuses.Rows[rowIndex].Cells[ColumnReturnStatus.Name].Style.BackColor = status.ColorCode;

                    // Each check box cell starts at false before any stored value is applied.
                    foreach (DataGridViewColumn dgvColumn in dataGridViewFutureStatuses.Columns)
                    {
                        if (dgvColumn is DataGridViewCheckBoxColumn)
                            dataGridViewFutureStatuses.Rows[rowIndex].Cells[dgvColumn.Index].Value = false;
                    }

                    // Custom values are filled only when FutureStatusSys parses as an integer. The
                    // filters below match the ones used when the columns were added, so each
                    // Cells[cc.ColumnName] lookup finds an existing column.
                    if (Int32.TryParse(Convert.ToString(row["FutureStatusSys"]) ?? string.Empty, out futureStatusSys))
                        foreach (BDCustomColumns cc in customColumns)
                        {
                            if (cc.IsSystem || cc.IsVirtual)
                                continue;

                            if (!cc.IsVisible)
                                continue;

                            if (cc.SettingValueType == SettingValueTypes.String && cc.DataTypeFormat != null && cc.DataTypeFormat.StringDataFormat == StringDataFormats.Masked)
                                continue;

                            // The default goes in first and is replaced only when a stored value
                            // for this column and status exists.
                            if (cc.SettingValueType == SettingValueTypes.Binary)
                                dataGridViewFutureStatuses.Rows[rowIndex].Cells[cc.ColumnName].Value = false;
                            else
                                dataGridViewFutureStatuses.Rows[rowIndex].Cells[cc.ColumnName].Value = cc.DefaultText;


                            // Only the first stored value for this column and status is used.
                            foreach (BDFutureStatusColumnValues customFutureStatus in futureStatusColumnValues)
                            {
                                if (customFutureStatus.CustomColumnSys == cc.CustomColumnSys && customFutureStatus.FutureStatusSys == futureStatusSys)
                                {
                                    int customColumnOptionSys;
                                    String value = string.Empty;
                                    // CustomData values are stored as option numbers, so "7" shows
                                    // the name of option 7 of this column. Any other value,
                                    // including one that does not parse, goes through the column's
                                    // formatter.
                                    if (cc.SettingValueType == SettingValueTypes.CustomData
                                        && Int32.TryParse(customFutureStatus.ColumnValue ?? string.Empty, out customColumnOptionSys))
                                    {
                                        value = GetCustomColumnOptionName(cc.CustomColumnSys, customColumnOptionSys);
                                    }
                                    else
                                    {
                                        value = DACustomColumns.GetColumnValueFormatted(cc, customFutureStatus.ColumnValue);
                                    }

                                    // An empty result falls back to DefaultText, and a null one
                                    // ends up as an empty string in the cell.
                                    if (string.IsNullOrEmpty(value))
                                        value = cc.DefaultText;

                                    dataGridViewFutureStatuses.Rows[rowIndex].Cells[cc.ColumnName].Value = value ?? string.Empty;
                                    break;
                                }
                            }
                        }
                }
            }
            else
                dtFutureStatuses = new DataTable();

            dataGridViewFutureStatuses.AdjustTextForeColor();

            // Buttons are re-evaluated now that the grid rows and dtFutureStatuses match again.
            RefreshButtonState();
        }

        private void dateTimePickerFromDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid reloads before the bounds change. When the new From value is later than
                // the To value, raising MinDate also moves the To value, which fires its
                // ValueChanged and requests another load; RunBWLoadData handles the overlap by
                // cancelling and re-running.
                LoadFutureStatuses(selectedUser, isEditingStatus);
                dateTimePickerToDate.MinDate = dateTimePickerFromDate.Value;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void dateTimePickerToDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Mirror of the From handler: the To value becomes the From picker's MaxDate, so
                // From cannot pass To.
                LoadFutureStatuses(selectedUser, isEditingStatus);
                dateTimePickerFromDate.MaxDate = dateTimePickerToDate.Value;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void RefreshButtonState()
        {
            // MultiSelect is off, so at most one row is selected, and its grid index is used
            // directly as the dtFutureStatuses row. For example, with editing on, the disabling
            // setting on and no TimeStampEdit right, a processed row leaves Edit and Delete
            // disabled while an unprocessed row enables them.
            if (dataGridViewFutureStatuses.SelectedRows.Count > 0)
            {
                if (dtFutureStatuses.Rows[dataGridViewFutureStatuses.SelectedRows[0].Index]["Processed"].ToString() == "1") //processed
                {
                    buttonEdit.Enabled = isUpdateProcessed && isEditingStatus;
                    buttonDelete.Enabled = isUpdateProcessed && isEditingStatus;
                }
                else
                {
                    buttonEdit.Enabled = isEditingStatus;
                    buttonDelete.Enabled = isEditingStatus;
                }
            }
            else
            {
                buttonEdit.Enabled = false;
                buttonDelete.Enabled = false;
            }
            // Add needs no selection, only the editing flag.
            buttonAdd.Enabled = isEditingStatus;
        }

        private void dataGridViewFutureStatuses_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                RefreshButtonState();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Reached from the button or the Delete key, both only while Delete is enabled,
                // which requires a selected row.
                if (MessageBox.Show("Are you sure you want to delete this future status?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The calendar appointment is removed before the database row, and only when
                    // the row carries an Outlook entry; if the sync interface cannot start, the
                    // whole delete stops.
                    Int32 index = dtFutureStatuses.Columns.IndexOf("OutlookEntryID");
                    if (index >= 0)
                    {
                        String entryId;

                        entryId = Convert.ToString(dtFutureStatuses.Rows[dataGridViewFutureStatuses.SelectedRows[0].Index][index]);
                        if (!String.IsNullOrEmpty(entryId))
                        {
                            //First start sync interface
                            if (!EIOBoardData.CheckSyncInterface(true))
                                return;

                            Sync.SyncController.ISync.SyncAppointment(DateTime.Now, DateTime.Now, null, null, entryId);
                        }
                    }

                    // The request carries the acting board user's UserSys, not the shown
                    // contact's, plus the selected row's FutureStatusSys.
                    ArrayList<Item> paras = new ArrayList<Item>();
                    paras.Add(new Item("UserSys", EIOBoardData.DABoard.CurrentUser.UserSys));
                    paras.Add(new Item("FutureStatusSys", dtFutureStatuses.Rows[dataGridViewFutureStatuses.SelectedRows[0].Index]["FutureStatusSys"]));

                    EIOBoardData.DABoard.RemoveFutureStatus(paras);
                    // Reloads so the grid and dtFutureStatuses drop the deleted row together.
                    LoadFutureStatuses(selectedUser, isEditingStatus);
                }

            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                StatusForm statusForm;
                DataRow row = dtFutureStatuses.Rows[dataGridViewFutureStatuses.SelectedRows[0].Index];
                Int32 index;
                ArrayList<FutureStatusItem> futureStatusItems = FutureStatusItem.Create(dtFutureStatuses.DataSet);

                // One shared status form is kept across the board data. If it is open, it is
                // brought forward and restored from minimized instead of opening a second one.
                if (EIOBoardData.statusForm == null || EIOBoardData.statusForm.IsDisposed)
                {
                    EIOBoardData.statusForm = new StatusForm();
                    EIOBoardData.statusForm.StatusFormMode = StatusFormMode.FutureStatus;
                    // The form receives the row's key, and its calendar entry and company calendar
                    // flag only when those columns exist in the loaded table.
                    EIOBoardData.statusForm.FutureStatusSys = Convert.ToInt32(row["FutureStatusSys"]);
                    if (row.Table.Columns.Contains("OutlookEntryID"))
                        EIOBoardData.statusForm.SyncEntryID = Convert.ToString(row["OutlookEntryID"]);
                    if (row.Table.Columns.Contains("CompanyCalendar"))
                        EIOBoardData.statusForm.CompanyCalendar = Convert.ToInt32(row["CompanyCalendar"]) != 0;
                    // BinarySearch needs futureStatusItems sorted by FutureStatusSys (the list
                    // comes by start date); a negative result would make the index lookups below throw.
                    futureStatusItems.Sort();
                    index = futureStatusItems.BinarySearch(new FutureStatusItem(EIOBoardData.statusForm.FutureStatusSys));
                    EIOBoardData.statusForm.Users.Add(selectedUser);
                    statusForm = EIOBoardData.statusForm;
                    // Start and return are passed as nullable dates, and the return status only
                    // when auto return is set, otherwise null.
                    statusForm.SetNewValues(futureStatusItems[index].StatusSys, futureStatusItems[index].Comment, (DateTime?)futureStatusItems[index].StartDate, (DateTime?)futureStatusItems[index].DateReturning, futureStatusItems[index].AutoReturnStatus ? (int?)futureStatusItems[index].ReturnStatusSys : null);

                    // The form is modal, and the grid reloads only when it closes with OK. After
                    // Dispose the shared field still refers to the form, and the IsDisposed check
                    // treats it as closed on the next edit.
                    if (DialogResult.OK == statusForm.ShowDialog())
                        LoadFutureStatuses(selectedUser, isEditingStatus);
                    statusForm.Dispose();
                }
                else
                {
                    EIOBoardData.statusForm.Activate();
                    if (EIOBoardData.statusForm.WindowState == FormWindowState.Minimized)
                        User32.ShowWindow(EIOBoardData.statusForm.Handle, User32.ShowWindowFlags.SW_RESTORE);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Each Add opens its own modal form for the shown contact in future status mode,
                // apart from the shared edit form.
                StatusForm statusForm = new StatusForm();
                statusForm.Users.Add(selectedUser);
                statusForm.StatusFormMode = StatusFormMode.FutureStatus;
                if (statusForm.ShowDialog() == DialogResult.OK)
                    LoadFutureStatuses(selectedUser, isEditingStatus);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void dataGridViewFutureStatuses_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double clicks on headers report index -1 and are ignored so only real cells open the
            // editor, and only while the Edit button is enabled.
            if (e.ColumnIndex > -1 && e.RowIndex > -1 && buttonEdit.Enabled)
                buttonEdit_Click(sender, EventArgs.Empty);
        }

        private void FutureStatusesUC_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Already handled key events are ignored, so one key-up starts at most one action.
                if (e.Handled)
                    return;

                // Delete, Insert and Ctrl+P run their buttons only while those are enabled.
                // Handled is set only when one of them ran, so other keys pass on.
                if (e.KeyCode == Keys.Delete && buttonDelete.Enabled)
                    buttonDelete_Click(sender, e);
                else if (e.KeyCode == Keys.Insert && buttonAdd.Enabled)
                    buttonAdd_Click(sender, e);
                else if (e.Control && e.KeyCode == Keys.P && buttonPrint.Enabled)
                    buttonPrint_Click(sender, e);
                else
                    return;

                e.Handled = true;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Giving the dialog the grid's PrintDocument lets the printer chosen in the dialog
                // apply to the grid's printout. The title reads like "<contact> - Future Statuses
                // from <from> to <to>" in short date format.
                printDialog.Document = dataGridViewFutureStatuses.PrintDocument;
                if (printDialog.ShowDialog() == DialogResult.OK)
                    dataGridViewFutureStatuses.Print(false, PrintPageOrientation.Portrait, string.Format("{0} - Future Statuses from {1} to {2}", selectedUser.ToString(), dateTimePickerFromDate.Value.ToShortDateString(), dateTimePickerToDate.Value.ToShortDateString()));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        #region BWorker

        /// <summary>
        /// Captured on the UI thread before the worker starts, so DoWork never reads the pickers.
        /// </summary>
        private DateTime startDate;
        private DateTime endDate;
        /// <summary>
        /// Table behind the grid; row i matches grid row i. It is replaced after each completed
        /// load and stays null until the first one.
        /// </summary>
        private DataTable dtFutureStatuses;

        private void RunBWLoadData()
        {
            // Nothing is loaded while logged out, and the grid stays cleared.
            if (!EIOBoardData.IsLoggedIn())
                return;

            startDate = dateTimePickerFromDate.Value;
            // The end is moved one day past the To value, so a To of day D at 00:00 gives 00:00 on
            // day D+1 and the To day itself falls inside the range.
            endDate = dateTimePickerToDate.Value.AddDays(1);

            // A load cannot start while one runs. Cancellation is only checked between DoWork's
            // steps, so the running call finishes, and the completion handler then starts a fresh
            // load using these updated dates.
            if (bWorker.IsBusy)
            {
                if (!bWorker.CancellationPending)
                    bWorker.CancelAsync();

                //cancel 
                reRunBWLoadData = true;
                return;
            }
            else 
            {
                bWorker.RunWorkerAsync();
                // The wait cursor is cleared in the completion handler.
                this.UseWaitCursor = true;
            }
        }

        /// <summary>
        /// Set when a load was asked for while the worker was busy.
        /// </summary>
        private bool reRunBWLoadData = false;

        private void bWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The load also goes ahead when the session reports a lost connection. Otherwise it
            // returns with no result, and the completion handler passes null on, which gives an
            // empty table.
            if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
                return;

            // Cancellation is checked after every step so a superseded load stops as early as
            // possible.
            if (bWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // The shared lists are cleared and refilled in place. The UI thread reads them only in
            // OnDataLoadedFromDB, after the worker has completed.
            customColumns.Clear();
            customColumns.AddRange(DACustomColumns.GetStatusColumns(UserTypeBitLegendModes.FutureStatuses));

            if (bWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            customColumnOptions.Clear();
            customColumnOptions.AddRange(DACustomColumnOptions.CurrentObject.List);

            if (bWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // One call returns both sets: index 0 holds the statuses, which become the result, and
            // index 1 holds their custom column values.
            DataSet[] dataSets = EIOBoardData.DABoard.GetAllAtOnceFutureStatuses_FutureStatusColumnValues(selectedUser.ContactSys, startDate, endDate);
            e.Result = dataSets[0];

            if (bWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            futureStatusColumnValues.Clear();
            futureStatusColumnValues.AddRange(BDFutureStatusColumnValues.Create(dataSets[1]));
            if (bWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
        }

        private void bWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A control disposed while the worker ran ignores the result.
                if (this.IsDisposed)
                    return;

                // Marshals the handler to the UI thread when it is raised on another thread, since
                // it touches controls.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new RunWorkerCompletedEventHandler(bWorker_RunWorkerCompleted), new object[] { sender, e });
                    return;
                }

                this.UseWaitCursor = false;
                // Error is checked before Result is read, because
                // RunWorkerCompletedEventArgs.Result throws when the work failed or was cancelled.
                if (e.Error != null)
                {
                    AdvMessageBoxExt.Show(e.Error);
                    return;
                }
                else if (reRunBWLoadData)
                {
                    // The re-run flag is cleared here, where the new run starts; a request arriving
                    // during that run sets it again and triggers another load on completion.
                    reRunBWLoadData = false;
                    RunBWLoadData();
                    return;
                }
                else if (!e.Cancelled)
                    OnDataLoadedFromDB(e.Result as DataSet);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private String GetCustomColumnOptionName(int customColumnSys, int customColumnOptionSys)
        {
            // Linear search for the first option matching both numbers. With no match it returns
            // an empty string, and the caller then shows the column's DefaultText.
            if (customColumnOptions != null)
                foreach (BDCustomColumnOptions customColumnOption in customColumnOptions)
                    if (customColumnOption.CustomColumnSys == customColumnSys
                         && customColumnOption.CustomColumnOptionSys == customColumnOptionSys)
                        return customColumnOption.OptionName;

            return string.Empty;
        }
        #endregion
    }
}
