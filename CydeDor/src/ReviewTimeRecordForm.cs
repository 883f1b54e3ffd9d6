/*
 * Shows, for one contact and an inclusive date range, a grid with one row per day and the paid
 * hours for that day, followed by a Totals row. On load, one background worker builds the contact
 * list, binds the combo box and then starts the first search. Each search runs a second worker
 * that reads the selected contact and dates through Invoke and fetches two data sets: the status
 * before the range and the time records inside it. The completion handler then fills the sheet
 * through AddNewRow, GetPaidTime, FillBeginSearch, FillDate and FillEndSearch. These helpers share
 * the Row, StartDate, EndDate, DailyPayment and PreviousPaid fields, so they must be called in the
 * order the handler uses.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CydeDor;
using CydeDor.DataAccess;
using CydeDor.Properties;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using GlobalLibrary;
using HelperLibrary;

#endregion
namespace CydeDor
{
    public partial class ReviewTimeRecordForm : Form
    {
        #region Datasets
        /// <summary>
        /// Contact list bound to cbContactName, with ContactSys as the value and
        /// OrderedFirstLastName as the display text.
        /// </summary>
        private DataSet dsContactList;
        /// <summary>
        /// Time records for the search, with the TimeStamp, EndDate, Paid, Modified and
        /// CurrentValue columns read by the grid builder.
        /// </summary>
        private DataSet dsTimeRecord;
        /// <summary>
        /// Status in effect before the search range; only the Paid value of its first row is read.
        /// </summary>
        private DataSet dsPreviousStatus;
        #endregion
        #region Variable Declarations
        /// <summary>
        /// Paid time added up so far for the day row being filled; AddNewRow resets it.
        /// </summary>
        private TimeSpan DailyPayment;
        /// <summary>
        /// Start and end of the current day row's window. GetPaidTime also moves StartDate forward
        /// to the last status change it has handled.
        /// </summary>
        private DateTime StartDate, EndDate;
        /// <summary>
        /// Index of the last grid row written; row 0 is always the header row that holds the
        /// contact name.
        /// </summary>
        private int Row;
        /// <summary>
        /// PreviousPaid is the Paid flag of the last status handled, so time since StartDate is
        /// only counted while it is 1. CurrentValue holds the last record's flag and is passed on
        /// to FillEndSearch.
        /// </summary>
        private int PreviousPaid, CurrentValue;
        /// <summary>
        /// Day cursor and day length used by FillDate and FillEndSearch.
        /// </summary>
        private DateTime timestamp;
        private TimeSpan FullDay;
        /// <summary>
        /// Startsearch is the day cursor for FillBeginSearch. EndSearch is the To date, and
        /// FillDate will not add days for a record that ends past the day after it.
        /// </summary>
        private DateTime Startsearch, EndSearch;
        #endregion

        #region Constructor

        public ReviewTimeRecordForm()
        {
            InitializeComponent();

            // Replaces the icon and menu images set by the designer with ResourcesEx images.
            Icon = ResourcesEx.CalendarClock;

            statusHistoryToolStripMenuItem.Image = ResourcesEx.CalendarClock16;
            toolStripMenuItemClose.Image = ResourcesEx.Close16;

            // Going back 13 days gives an inclusive 14-day range, the same span the Two Weeks
            // button sets.
            dtFromDateRange.Value = DateTime.Today.AddDays(-13);
            dtToDateRange.Value = DateTime.Today;            
        }

        #endregion Constructor

        #region Events

        private void ReviewTimeRecordForm_Load(object sender, EventArgs e)
        {
            // Controls stay disabled until the contact list is bound and the first search has
            // finished.
            HandleControls(true);
            bgwTimeRecord.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread. Users holding any of the three security objects get every
        /// staff contact of their organization. Everyone else gets a one-row table that holds only
        /// themselves, so the combo box can never select another contact for them.
        /// </summary>
        private void Prepare_Data()
        {
            EIOBoardData.ManagerThread.StatusMessage = "Downloading Contact Data...";
            fpsReviewTimeRecord.Sheets[0].AutoGenerateColumns = false;

            if (EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.AccessEntireCompany) ||
                EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.TimeCardAddEntry) ||
                EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.TimeCardEditEntry))
            {
                var Params = new ArrayList<Item>();
                Params.Add(new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys));
                Params.Add(new Item("Guest", 0));
                Params.Add(new Item("UserTypeSys", (int)UserTypes.Staff));

                dsContactList = EIOBoardData.DABoard.GetContactList(Params);

                // On a null result no display column is added and dsContactList stays null.
                if (dsContactList == null)
                    return;

                // Adds a computed column for the display name in the company's sort order. TRIM
                // strips spaces from both ends of the joined text.
                if (DACompanySettings.Settings.SortOrder == NameOrder.LastName)
                    dsContactList.Tables[0].Columns.Add(new DataColumn("OrderedFirstLastName", typeof(string),
                        "TRIM(LastName+', '+FirstName)"));
                else
                    dsContactList.Tables[0].Columns.Add(new DataColumn("OrderedFirstLastName", typeof(string),
                        "TRIM(FirstName+' '+LastName)"));
            }
            else
            {
                // Builds the table by hand with the same two column names that the combo box
                // binding expects.
                dsContactList = new DataSet();
                dsContactList.Tables.Add();
                dsContactList.Tables[0].Columns.Add("ContactSys");
                dsContactList.Tables[0].Columns.Add("OrderedFirstLastName");

                var row = dsContactList.Tables[0].NewRow();
                row["ContactSys"] = EIOBoardData.DABoard.CurrentUser.ContactSys;
                if (DACompanySettings.Settings.SortOrder == NameOrder.LastName)
                    row["OrderedFirstLastName"] = EIOBoardData.DABoard.CurrentUser.LastName + ", " +
                                                  EIOBoardData.DABoard.CurrentUser.FirstName;
                else
                    row["OrderedFirstLastName"] = EIOBoardData.DABoard.CurrentUser.FirstName + " " +
                                                  EIOBoardData.DABoard.CurrentUser.LastName;

                dsContactList.Tables[0].Rows.Add(row);
            }
        }

        #endregion Events

        #region Background Worker

        /// <summary>
        /// When the user is not logged in, loading is skipped, unless the session status is
        /// ConnectionLost.
        /// </summary>
        private void bgwTimeRecord_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
                return;

            Prepare_Data();
        }

        private void bgwTimeRecord_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Once the form is closed or disposed there are no controls left to bind, so the
            // handler quits here.
            if (e.Cancelled || !IsHandleCreated || IsDisposed)
            {
                return;
            }

            try
            {
                if (InvokeRequired)
                {
                    // Moves the rest of the work to the UI thread when needed, because it touches
                    // the combo box.
                    BeginInvoke(new MethodInvoker(() => bgwTimeRecord_RunWorkerCompleted(sender, e)));
                    return;
                }

                if (e.Error != null)
                {
                    AdvMessageBoxExt.Show(e.Error);
                    return;
                }

                cbContactName.ValueMember = "ContactSys";
                cbContactName.DisplayMember = "OrderedFirstLastName";
                // Sorting the default view orders the combo box items by display name.
                dsContactList.Tables[0].DefaultView.Sort = "OrderedFirstLastName ASC";
                cbContactName.DataSource = dsContactList.Tables[0];
                // Selects the logged-in user. For the one-row table this is the only item.
                cbContactName.SelectedValue = EIOBoardData.DABoard.CurrentUser.ContactSys;
            }
            catch (Exception err)
            {
                AdvMessageBoxExt.Show(err);
                return;
            }

            // Starts the first search automatically once the contacts are bound.
            btnShow_Click(null, null);
        }

        #endregion Background Worker

        #region GUI Interaction


        private void btnOneWeek_Click(object sender, EventArgs e)
        {
            try
            {
                // Adding 6 days gives an inclusive 7-day range that ends on the day after From's
                // sixth day.
                dtToDateRange.Value = dtFromDateRange.Value.AddDays(6);
            }
            catch(Exception err)
            {
                AdvMessageBoxExt.Show(err);
            }
        }

        private void btnTwoWeek_Click(object sender, EventArgs e)
        {
            try
            {
                // Adding 13 days gives an inclusive 14-day range.
                dtToDateRange.Value = dtFromDateRange.Value.AddDays(13);
            }
            catch(Exception err)
            {
                AdvMessageBoxExt.Show(err);
            }

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Both completion handlers return early once the form is disposed, so a worker
                // that finishes after the close does not touch the grid.
                Close();
                if (bgwTimeRecord.IsBusy)
                    bgwTimeRecord.CancelAsync();

                if (bgGetTimeCardRecords.IsBusy)
                    bgGetTimeCardRecords.CancelAsync();
            }
            catch (Exception err)
            {
                AdvMessageBoxExt.Show(err);
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            try
            {
                // Locks the inputs while the search runs. Every early exit below unlocks them
                // again.
                HandleControls(true);
                fpsReviewTimeRecord.Sheets[0].Rows.Count = 0;
                // Clears the paid flag left by the last search before GetPaidTime uses it again.
                PreviousPaid = 0;

                // SelectedIndex is -1 when the combo box has no selected contact.
                if (cbContactName.SelectedIndex == -1)
                {
                    AdvMessageBoxExt.Show("\nPlease select a contact.");
                    HandleControls(false);
                    return;
                }

                if (dtFromDateRange.Value > dtToDateRange.Value)
                {
                    AdvMessageBoxExt.Show("Please select valid date.");
                    HandleControls(false);
                    return;
                }

                bgGetTimeCardRecords.RunWorkerAsync();

            }
            catch (Exception err)
            {
                AdvMessageBoxExt.Show(err);
                HandleControls(false);
            }
        }

        /// <summary>
        /// When IsBusy is true, the search inputs and the grid are disabled and the wait cursor is
        /// shown; when false, all of them are enabled again. Close and Help are never disabled
        /// here.
        /// </summary>
        private void HandleControls(bool IsBusy)
        {
            if (IsBusy)
            {
                cbContactName.Enabled = false;
                dtFromDateRange.Enabled = false;
                dtToDateRange.Enabled = false;
                btnOneWeek.Enabled = false;
                btnTwoWeek.Enabled = false;
                btnShow.Enabled = false;
                UseWaitCursor = true;
                fpsReviewTimeRecord.Enabled = false;
            }
            else
            {
                cbContactName.Enabled = true;
                dtFromDateRange.Enabled = true;
                dtToDateRange.Enabled = true;
                btnOneWeek.Enabled = true;
                btnTwoWeek.Enabled = true;
                btnShow.Enabled = true;
                UseWaitCursor = false;
                fpsReviewTimeRecord.Enabled = true;
            }
        }


        private void statusHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                
                // Only day rows carry a date string in their Tag. The header and Totals rows do
                // not, so nothing opens for them.
                if (fpsReviewTimeRecord.Sheets[0].ActiveRow.Tag == null)
                    return;

                using (StatusHistoryReviewForm pForm = new StatusHistoryReviewForm())
                {
                    pForm.ContactSys = Convert.ToInt32(cbContactName.SelectedValue);
                    // The same day is used as both start and end. The Tag, written with
                    // Global.DateEBFormat, is parsed back with Convert.ToDateTime.
                    pForm.StartDate = Convert.ToDateTime(fpsReviewTimeRecord.Sheets[0].ActiveRow.Tag);
                    pForm.EndDate = Convert.ToDateTime(fpsReviewTimeRecord.Sheets[0].ActiveRow.Tag);
                    pForm.ShowDialog();
                    // When the history dialog reports a change, the search runs again so the hours
                    // shown are up to date.
                    if (pForm.IsChanged)
                    {
                        btnShow_Click(null, null);
                    }
                }
            }
            catch (Exception err)
            {
                AdvMessageBoxExt.Show(err);
            }
        }
        #endregion GUI Interaction

        /// <summary>
        /// Runs on the worker thread, so every control value is read through Invoke on the UI
        /// thread.
        /// </summary>
        private void bgGetTimeCardRecords_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
                return;

            object ContactSys, EndDateValue, StartDateValue;

            if (IsHandleCreated && !IsDisposed)
            {
                ContactSys = Invoke(new InterfaceInvoker(() => cbContactName.SelectedValue));
                StartDateValue = Invoke(new InterfaceInvoker(() => dtFromDateRange.Value.Date));
                // The end value is the midnight after the To date, so every record on the To day
                // falls inside the range. For example, a To date on any Friday becomes Saturday
                // 00:00.
                EndDateValue = Invoke(new InterfaceInvoker(() => dtToDateRange.Value.Date.AddDays(1)));
            }
            else
            {
                // Once the form has no handle or has been disposed, the worker marks itself
                // cancelled, and the completion handler then returns without drawing.
                e.Cancel = true;
                return;
            }

            EIOBoardData.ManagerThread.StatusMessage = "Downloading Time Records...";
            // Element 0 of the result is stored as the status before the range and element 1 as
            // the records inside it. The completion handler reads both shared fields.
            DataSet[] ds = EIOBoardData.DABoard.GetAllAtOncePreviousStatus_ReportTimeAndAttendance(Convert.ToInt32(ContactSys), (DateTime)StartDateValue, (DateTime)EndDateValue, EIOBoardData.DABoard.CurrentUser.OrganizationSys, null, null);
            dsPreviousStatus = ds[0];
            dsTimeRecord = ds[1];
        }

        /// <summary>
        /// Builds the sheet: header row 0, rows with zero hours before the first record, one row
        /// per day with the hours added up, filler rows up to the To date, and a Totals row.
        /// </summary>
        private void bgGetTimeCardRecords_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled || !IsHandleCreated || IsDisposed)
                {
                    return;
                }
                else if (InvokeRequired)
                {
                    // The finally block also runs on this path, but it skips its work because
                    // InvokeRequired is still true; the call posted here resumes layout instead.
                    BeginInvoke(new MethodInvoker(() => bgGetTimeCardRecords_RunWorkerCompleted(sender, e)));
                    return;
                }

                if (e.Error != null)
                {
                    AdvMessageBoxExt.Show(e.Error);
                    return;
                }

                DailyPayment = TimeSpan.FromTicks(0);

                // The combo box is bound to a DataTable, so SelectedItem is a DataRowView.
                string ContactName = ((DataRowView)cbContactName.SelectedItem)["OrderedFirstLastName"].ToString();
                DateTime dtFromDateRangeValue = dtFromDateRange.Value;
                DateTime dtToDateRangeValue = dtToDateRange.Value;
                EndSearch = dtToDateRangeValue;
                Row = 0;

                // When both data sets are empty, the sheet only gets rows with zero hours. The
                // finally block still runs after this return and unlocks the controls.
                if ((dsPreviousStatus == null || dsPreviousStatus.Tables[0].Rows.Count == 0) && (dsTimeRecord == null || dsTimeRecord.Tables[0].Rows.Count == 0))
                {
                    FillEmptySearch(dtFromDateRangeValue, dtToDateRangeValue, ContactName);
                    return;
                }

                SuspendLayout();
                fpsReviewTimeRecord.SuspendLayout();

                // Leaves only header row 0, which matches Row = 0.
                fpsReviewTimeRecord.Sheets[0].RowCount = 1;

                if (dsTimeRecord != null)
                {
                    if (dsTimeRecord.Tables[0].Rows.Count > 0)
                        this.StartDate = Convert.ToDateTime(dsTimeRecord.Tables[0].Rows[0]["TimeStamp"]).Date;
                    else
                        this.StartDate = dtFromDateRangeValue;

                    EndDate = StartDate.AddDays(1);
                }
                else
                {
                    // StartDate is only DateTime.MinValue if no search has set it yet.
                    if (StartDate == DateTime.MinValue)
                        StartDate = dtFromDateRangeValue;

                    EndDate = StartDate.AddDays(1);
                }

                fpsReviewTimeRecord.Sheets[0].Cells[0, 0].Value = cbContactName.Text;
                // The red header row spans the Day and Date columns and shows the contact name.
                fpsReviewTimeRecord.Sheets[0].Rows[0].BackColor = Color.Red;
                fpsReviewTimeRecord.Sheets[0].Cells[0, 0].ColumnSpan = 2;

                DateTime dtTimeStamp = dtFromDateRange.Value.Date;
                int Paid;

                if (dsPreviousStatus != null && dsPreviousStatus.Tables.Count > 0 && dsPreviousStatus.Tables[0].Rows.Count > 0)
                {
                    // The status before the range decides whether time counts from the start of
                    // the range until the first record.
                    PreviousPaid = Paid = Convert.ToInt32(dsPreviousStatus.Tables[0].Rows[0]["Paid"]);

                    if (PreviousPaid == 1)
                    {
                        // A paid status carries on from before the range. Each day up to the first
                        // record whose CurrentValue is 1 gets a row. For example, with From at
                        // midnight and that first record at 09:30 on the third day, the first two
                        // days each get 24.00 hours and the third day starts at 9.50.
                        DateTime FirstTime = GetFirstUndeletedTime();
                        for (DateTime dtCurTimeStamp = dtFromDateRange.Value; dtCurTimeStamp < FirstTime; dtCurTimeStamp = dtCurTimeStamp.AddDays(1))
                        {
                            AddNewRow(dtCurTimeStamp);
                            if (FirstTime > dtCurTimeStamp.AddDays(1))
                            {
                                // For a whole day, AddNewRow sets StartDate to that day's
                                // midnight. GetPaidTime then adds nothing before the status change
                                // and the rest of the day up to EndDate afterwards.
                                GetPaidTime(dtCurTimeStamp, 1, dtCurTimeStamp.AddDays(1), 1);
                            }
                            else
                            {
                                // For the day of the first record, the time from midnight to that
                                // record is added. Because NextTimeStamp is earlier than EndDate,
                                // no rest-of-day time is added.
                                GetPaidTime(FirstTime, 1, dtCurTimeStamp, 1);
                            }

                            fpsReviewTimeRecord.Sheets[0].Cells[Row, 2].Text = DailyPayment.TotalHours.ToString("F02");
                        }
                    }
                    else
                    {
                        FillBeginSearch(dtFromDateRangeValue, StartDate);
                        Paid = 0;
                    }
                }
                else
                {
                    FillBeginSearch(dtFromDateRangeValue, StartDate);
                    Paid = 0;
                }

                if (dsTimeRecord != null)
                {
                    int Count = dsTimeRecord.Tables[0].Rows.Count;

                    // Only when the range reaches today: an end time past the day after To is cut
                    // back to either the end of the To day or now. A synthetic unpaid row is also
                    // added at the last record's end time. That row closes the last paid interval
                    // through GetPaidTime.
                    if (Count > 0 && dtToDateRangeValue.Date >= DateTime.Today)
                    {
                        foreach (DataRow pRow in dsTimeRecord.Tables[0].Rows)
                        {
                            DateTime EndTime = DateTime.Now;
                            // When parsing fails, TryParse sets EndTime to DateTime.MinValue, so
                            // that record's end time is left as it is.
                            DateTime.TryParse(Convert.ToString(pRow["EndDate"]), out EndTime);

                            if (EndTime > dtToDateRangeValue.Date.AddDays(1))
                            {
                                EndTime = dtToDateRangeValue.Date < DateTime.Today ? dtToDateRangeValue.Date.AddDays(1).AddSeconds(-1) : DateTime.Now;
                                pRow["EndDate"] = EndTime.ToString();
                            }
                        }

                        DataRow last_row = dsTimeRecord.Tables[0].NewRow();
                        last_row["EndDate"] = last_row["TimeStamp"] = dsTimeRecord.Tables[0].Rows[Count - 1]["EndDate"];
                        last_row["Paid"] = 0;
                        last_row["Modified"] = 0;
                        last_row["CurrentValue"] = 1;
                        dsTimeRecord.Tables[0].Rows.Add(last_row);
                    }


                    for (int intInDays = 0; intInDays < dsTimeRecord.Tables[0].Rows.Count; intInDays++)
                    {
                        dtTimeStamp = Convert.ToDateTime(dsTimeRecord.Tables[0].Rows[intInDays]["TimeStamp"]);
                        Paid = Convert.ToInt32(dsTimeRecord.Tables[0].Rows[intInDays]["Paid"]);
                        int Modified = Convert.ToInt32(dsTimeRecord.Tables[0].Rows[intInDays]["Modified"]);
                        CurrentValue = Convert.ToInt32(dsTimeRecord.Tables[0].Rows[intInDays]["CurrentValue"]);

                        // A record on or after the end of the current day starts a new day row.
                        // The first record also starts one when only the header row exists.
                        if (dtTimeStamp >= EndDate || fpsReviewTimeRecord_Sheet1.RowCount == 1)
                            AddNewRow(dtTimeStamp);

                        DateTime EndTime = Convert.ToDateTime(dsTimeRecord.Tables[0].Rows[intInDays]["EndDate"]);
                        DateTime EndTimeAtWindow = EndTime;

                        // Cuts the end time off at one day after the To value, so that FillDate
                        // and GetPaidTime do not go past the range.
                        if (EndTimeAtWindow > dtToDateRangeValue.AddDays(1))
                            EndTime = dtToDateRangeValue.AddDays(1);

                        if (dtTimeStamp >= StartDate && dtTimeStamp <= EndDate)
                        {
                            GetPaidTime(dtTimeStamp, Paid, EndTime, CurrentValue);
                        }

                        // The time cell's Tag stays true once any record on that day is modified.
                        // Later unmodified records do not clear it.
                        fpsReviewTimeRecord.Sheets[0].Cells[Row, 2].Tag = (Modified == 1) || fpsReviewTimeRecord.Sheets[0].Cells[Row, 2].Tag != null && (bool)fpsReviewTimeRecord.Sheets[0].Cells[Row, 2].Tag;
                        fpsReviewTimeRecord.Sheets[0].Cells[Row, 2].Text = DailyPayment.TotalHours.ToString("F02");

                        if (Modified == 1)
                            fpsReviewTimeRecord.Sheets[0].Cells[Row, 2].BackColor = tbModifiedColor.BackColor;

                        // For a record with CurrentValue 1 whose end falls on a later day,
                        // FillDate adds rows for the days in between.
                        if (CurrentValue == 1)
                            FillDate(dtTimeStamp, EndTime, Paid, CurrentValue);
                    }
                }

                // EndDate.Year == 1 means EndDate was never set. Otherwise the last day row is one
                // day before EndDate, and FillEndSearch continues from there.
                FillEndSearch(dtToDateRangeValue, EndDate.Year == 1 ? EndDate : EndDate.AddDays(-1), Paid, CurrentValue);

                // The Totals row goes one row below the last day row. Its SUM formula is built
                // from the string form of the last day's time cell and of row 1's time cell, so it
                // covers every day row.
                fpsReviewTimeRecord.Sheets[0].Rows.Count = Row + 2;
                fpsReviewTimeRecord.Sheets[0].Cells[Row + 1, 1].Text = "Totals:";
                fpsReviewTimeRecord.Sheets[0].Cells[Row + 1, 2].Formula = string.Format("SUM({0}:{1})", fpsReviewTimeRecord.Sheets[0].Cells[Row, 2], fpsReviewTimeRecord.Sheets[0].Cells[1, 2]);
                fpsReviewTimeRecord.Sheets[0].Rows.Count = Row + 2;
            }
            catch (Exception o_O)
            {
                AdvMessageBoxExt.Show(o_O);
            }
            finally
            {
                // Only the UI-thread run of this handler resumes layout and unlocks the controls.
                // A run that re-posted itself leaves this to the posted call.
                if (!InvokeRequired)
                {
                    fpsReviewTimeRecord.ResumeLayout();
                    ResumeLayout();
                    HandleControls(false);
                }
            }
        }

        /// <summary>
        /// Returns the TimeStamp of the first record whose CurrentValue is 1. When there is none,
        /// it returns the midnight after the To date, so the caller's day loop runs across the
        /// whole range.
        /// </summary>
        private DateTime GetFirstUndeletedTime()
        {
            if (dsTimeRecord != null)
            {
                for (int RowCounter = 0; RowCounter < dsTimeRecord.Tables[0].Rows.Count; RowCounter++)
                {
                    DateTime TimeStamp = Convert.ToDateTime(dsTimeRecord.Tables[0].Rows[RowCounter]["TimeStamp"]);
                    int CurrentValue = Convert.ToInt32(dsTimeRecord.Tables[0].Rows[RowCounter]["CurrentValue"]);

                    if (CurrentValue == 1)
                        return TimeStamp;
                }
            }

            return dtToDateRange.Value.Date.AddDays(1);
        }

        /// <summary>
        /// Adds the next day row, fills in its day name, date and date Tag, resets DailyPayment,
        /// and moves the StartDate and EndDate window to that day's midnight-to-midnight.
        /// </summary>
        private void AddNewRow(DateTime TimeStamp)
        {
            Row++;
            fpsReviewTimeRecord.Sheets[0].Rows.Count = Row + 1;

            DailyPayment = new TimeSpan();

            fpsReviewTimeRecord.Sheets[0].Cells[Row, 0].Value = TimeStamp.DayOfWeek.ToString();
            fpsReviewTimeRecord.Sheets[0].Cells[Row, 1].Value = TimeStamp.ToString(Global.DateEBFormat);
            fpsReviewTimeRecord.Sheets[0].Rows[Row].Tag = TimeStamp.ToString(Global.DateEBFormat);

            StartDate = TimeStamp.Date;
            EndDate = TimeStamp.Date.AddDays(1);
        }

        /// <summary>
        /// Handles one status change. When the previous status was paid, the time from StartDate to
        /// this change is added. Then this change becomes the new state. When it is paid and its
        /// end falls on or after EndDate, the rest of the day is added as well. Records with
        /// CurrentValue 0 are ignored. For example, from midnight an unpaid state changes to paid
        /// at 09:00, and a record at 17:00 then adds 8 hours. Negative spans are counted as zero.
        /// </summary>
        private void GetPaidTime(DateTime TimeStamp, int Paid, DateTime NextTimeStamp, int CurrentValue)
        {
            if (CurrentValue == 0)
                return;

            if (PreviousPaid == 1)
            {
                // A change in the future is measured against now. Both ends go through
                // TimeCardProxy.RemoveSecondsFromDate before they are subtracted.
                TimeSpan paidTime = TimeStamp > DateTime.Now ? TimeCardProxy.RemoveSecondsFromDate(DateTime.Now) - TimeCardProxy.RemoveSecondsFromDate(StartDate) : TimeCardProxy.RemoveSecondsFromDate(TimeStamp) - TimeCardProxy.RemoveSecondsFromDate(StartDate);

                if (paidTime.Ticks < 0)
                    paidTime = TimeSpan.Zero;

                DailyPayment = DailyPayment.Add(paidTime);
            }

            PreviousPaid = Paid;
            StartDate = TimeStamp;

            if (NextTimeStamp >= EndDate && PreviousPaid == 1)
            {
                // When TimeStamp is in the future, now minus TimeStamp is negative and the check
                // below sets it to zero.
                TimeSpan leftoverTime = TimeStamp > DateTime.Now ? TimeCardProxy.RemoveSecondsFromDate(DateTime.Now) - TimeCardProxy.RemoveSecondsFromDate(TimeStamp) : TimeCardProxy.RemoveSecondsFromDate(EndDate) - TimeCardProxy.RemoveSecondsFromDate(TimeStamp);

                if (leftoverTime.Ticks < 0)
                    leftoverTime = TimeSpan.Zero;

                DailyPayment = DailyPayment.Add(leftoverTime);
            }
        }

        /// <summary>
        /// The context menu is cancelled on the header and Totals rows, because they have no date
        /// Tag.
        /// </summary>
        private void cmsStatusHistoryReview_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                if (fpsReviewTimeRecord.Sheets[0].ActiveRow.Tag == null)
                    e.Cancel = true;
            }
            catch (Exception err)
            {
                AdvMessageBoxExt.Show(err);
            }
        }

        /// <summary>
        /// Adds a row for each whole day between a record and its end, as long as the end is no
        /// more than one day past EndSearch. Take a paid record from Monday 22:00 that ends
        /// Thursday 08:00. Tuesday and Wednesday each get 24.00, because AddNewRow sets the window
        /// to that day and the end time is cut at EndDate. Thursday is left for the next record's
        /// row.
        /// </summary>
        private void FillDate(DateTime TimeStamp, DateTime NextTimeStamp, int Paid, int CurrentValue)
        {
            timestamp = TimeStamp;
            FullDay = TimeSpan.FromDays(1);

            while ((timestamp.Date.AddDays(1)) < NextTimeStamp.Date && NextTimeStamp <= EndSearch.AddDays(1))
            {
                AddNewRow(timestamp.Date.AddDays(1));

                // StartDate and EndDate were just set to the new day by AddNewRow. A full day
                // therefore comes to 24 hours, and the day on which the end time falls comes to
                // less.
                TimeSpan paidTime = TimeCardProxy.RemoveSecondsFromDate(NextTimeStamp > EndDate ? EndDate : NextTimeStamp) - TimeCardProxy.RemoveSecondsFromDate(StartDate);

                if (Paid == 1 && CurrentValue == 1)
                {
                    fpsReviewTimeRecord.Sheets[0].Cells[Row, 0].Value = timestamp.AddDays(1).DayOfWeek.ToString();
                    fpsReviewTimeRecord.Sheets[0].Cells[Row, 1].Value = timestamp.AddDays(1).ToString(Global.DateEBFormat);
                    fpsReviewTimeRecord.Sheets[0].Cells[Row, 2].Text = paidTime.TotalHours.ToString("F02");
                    DailyPayment = DailyPayment.Add(paidTime);
                    fpsReviewTimeRecord.Sheets[0].Rows[Row].Tag = timestamp.AddDays(1).ToString(Global.DateEBFormat);
                }
                else
                {
                    fpsReviewTimeRecord.Sheets[0].Cells[Row, 0].Value = timestamp.AddDays(1).DayOfWeek.ToString();
                    fpsReviewTimeRecord.Sheets[0].Cells[Row, 1].Value = timestamp.AddDays(1).ToString(Global.DateEBFormat);
                    fpsReviewTimeRecord.Sheets[0].Cells[Row, 2].Text = "0.00";
                    fpsReviewTimeRecord.Sheets[0].Rows[Row].Tag = timestamp.AddDays(1).ToString(Global.DateEBFormat);
                }

                timestamp = timestamp.AddDays(1);
            }
        }

        /// <summary>
        /// Adds rows with zero hours from startsearch through the StartDate parameter, which hides
        /// the field of the same name. The comparison includes the end. With From on Monday at
        /// midnight and the first record on Wednesday, rows are added for Monday, Tuesday and
        /// Wednesday, and the records fill in the Wednesday row.
        /// </summary>
        private void FillBeginSearch(DateTime startsearch, DateTime StartDate)
        {
            Startsearch = startsearch;
            while (Startsearch <= StartDate)
            {
                Row++;
                fpsReviewTimeRecord.Sheets[0].Rows.Count = Row + 1;
                fpsReviewTimeRecord.Sheets[0].Cells[Row, 0].Value = Startsearch.DayOfWeek.ToString();
                fpsReviewTimeRecord.Sheets[0].Cells[Row, 1].Value = Startsearch.ToString(Global.DateEBFormat);
                fpsReviewTimeRecord.Sheets[0].Cells[Row, 2].Text = "0.00";
                fpsReviewTimeRecord.Sheets[0].Rows[Row].Tag = Startsearch.ToString(Global.DateEBFormat);
                Startsearch = Startsearch.AddDays(1);
                // Copies the parameter into the field that has the same name.
                this.StartDate = StartDate;
            }
        }

        /// <summary>
        /// Adds rows for each day after FinalDate up to endSearch. A row gets 24.00 when the last
        /// status handled was paid and had CurrentValue 1, and 0.00 otherwise. For example, when
        /// the last day row is Wednesday and To is Friday, rows are added for Thursday and Friday.
        /// </summary>
        private void FillEndSearch(DateTime endSearch, DateTime FinalDate, int Paid, int CurrentValue)
        {
            DateTime zero_date = new DateTime();
            FullDay = new TimeSpan();
            // Subtracting two dates one day apart gives a span of 24 hours.
            FullDay = (zero_date.AddDays(1) - zero_date);

            EndSearch = endSearch;
            while (FinalDate < EndSearch)
            {
                Row++;
                fpsReviewTimeRecord.Sheets[0].Rows.Count = Row + 1;

                DateTime printTime = FinalDate.AddDays(1);

                if (Paid == 1 && CurrentValue == 1)
                {
                    fpsReviewTimeRecord.Sheets[0].Cells[Row, 0].Value = printTime.DayOfWeek.ToString();
                    fpsReviewTimeRecord.Sheets[0].Cells[Row, 1].Value = printTime.ToString(Global.DateEBFormat);
                    fpsReviewTimeRecord.Sheets[0].Cells[Row, 2].Text = FullDay.TotalHours.ToString("F02");
                    fpsReviewTimeRecord.Sheets[0].Rows[Row].Tag = printTime.ToString(Global.DateEBFormat);
                }
                else
                {
                    fpsReviewTimeRecord.Sheets[0].Cells[Row, 0].Value = printTime.DayOfWeek.ToString();
                    fpsReviewTimeRecord.Sheets[0].Cells[Row, 1].Value = printTime.ToString(Global.DateEBFormat);
                    fpsReviewTimeRecord.Sheets[0].Cells[Row, 2].Text = "0.00";
                    fpsReviewTimeRecord.Sheets[0].Rows[Row].Tag = printTime.ToString(Global.DateEBFormat);
                }

                FinalDate = printTime;
            }
        }

        /// <summary>
        /// Used when there are no records at all. It writes the header, one row with zero hours for
        /// each date in the inclusive range, and a Totals row set to 0.00. For a 3-day range, day
        /// rows 1 to 3 are written and Totals goes in row 4.
        /// </summary>
        private void FillEmptySearch(object startsearchDate, object endsearchDate, object ContactName)
        {
            DateTime startsearchValue = Convert.ToDateTime(startsearchDate);
            DateTime endsearchValue = Convert.ToDateTime(endsearchDate);

            Row++;
            // Row is 1 at this point, so only header row 0 exists.
            fpsReviewTimeRecord.Sheets[0].Rows.Count = Row;
            fpsReviewTimeRecord.Sheets[0].Cells[0, 0].Value = ContactName;
            fpsReviewTimeRecord.Sheets[0].Rows[0].BackColor = Color.Red;
            fpsReviewTimeRecord.Sheets[0].Cells[0, 0].ColumnSpan = 2;
            while (startsearchValue <= endsearchValue)
            {
                fpsReviewTimeRecord.Sheets[0].Rows.Count = Row + 1;
                fpsReviewTimeRecord.Sheets[0].Cells[Row, 0].Value = startsearchValue.DayOfWeek.ToString();
                fpsReviewTimeRecord.Sheets[0].Cells[Row, 1].Value = startsearchValue.ToString(Global.DateEBFormat);
                fpsReviewTimeRecord.Sheets[0].Cells[Row, 2].Text = "0.00";
                fpsReviewTimeRecord.Sheets[0].Rows[Row].Tag = startsearchValue.ToString(Global.DateEBFormat);
                startsearchValue = startsearchValue.AddDays(1);
                Row++;
            }
            fpsReviewTimeRecord.Sheets[0].Rows.Count = Row + 1;
            fpsReviewTimeRecord.Sheets[0].Cells[Row, 1].Text = "Totals:";
            fpsReviewTimeRecord.Sheets[0].Cells[Row, 2].Text = "0.00";
        }

        #region Control Events

        /// <summary>
        /// A right click makes the row under the pointer the active row and selects it. The context
        /// menu's Opening check and its menu items then act on that row.
        /// </summary>
        private void fpsReviewTimeRecord_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Right)
                    return;

                CellRange activeCell = fpsReviewTimeRecord.GetCellFromPixel(0, 0, e.X, e.Y);

                // GetCellFromPixel returns null when the click is outside any cell.
                if (activeCell == null)
                    return;

                fpsReviewTimeRecord_Sheet1.SetActiveCell(activeCell.Row, activeCell.Column, true);
                fpsReviewTimeRecord_Sheet1.AddSelection(activeCell.Row, 0, 1, 1);
            }
            catch (Exception err)
            {
                AdvMessageBoxExt.Show(err);
            }
        }
        #endregion Control Events

        /// <summary>
        /// A left double click opens the status history, just like the context menu item does.
        /// </summary>
        private void fpsReviewTimeRecord_CellDoubleClick(object sender, CellClickEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Left)
                    return;

                statusHistoryToolStripMenuItem_Click(sender, e);
            }
            catch (Exception err)
            {
                AdvMessageBoxExt.Show(err);
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                EIOBoardData.OpenHelp("Review_Time.htm");
            }
            catch (Exception err)
            {
                AdvMessageBoxExt.Show(err);
            }
        }

        /// <summary>
        /// KeyPreview is set on the form, so F1 reaches this handler even while a child control has
        /// focus.
        /// </summary>
        private void ReviewTimeRecordForm_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Handled)
                    return;

                if (e.KeyCode == Keys.F1)
                    btnHelp_Click(sender, e);
                else
                    return;

                e.Handled = true;
            }
            catch (Exception err)
            {
                AdvMessageBoxExt.Show(err, "Workplace Error");
            }
        }
    }
}
