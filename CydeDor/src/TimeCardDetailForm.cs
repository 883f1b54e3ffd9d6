/*
 * Shows a timecard's detail entries in one of two views and lets permitted users edit the Hours
 * column. The default view is a four-column grid grouped by timecard, with total rows; the other
 * view is an embedded templated view control. Loading runs on bgwLoadTimeCardDetail:
 * LoadTimeCardDetail fills the shared fields with details, payroll types, export columns and
 * per-contact user info, then the completion handler builds the grid on the UI thread and passes
 * the same data to the view control. Saving sends changed hours on a second worker, which then
 * reloads the data. TimeCardSys and TemplateRow must be set before LoadData, and isBusy and isEdit
 * drive HandleControls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CydeDor;
using HelperLibrary;
using GlobalLibrary;
using System.Linq;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using CydeDor.DataAccess;
using CydeDor.Properties;
using CydeDor.BasicData;

namespace CydeDor
{
  /// <summary>
  /// For displaying a list of providers attached to a timecard.
  /// </summary>
  public partial class TimeCardDetailForm : Form
  {

    /// <summary>
    /// Detail rows from the last load, written on a worker thread and read on the UI thread only
    /// after that worker completes. LoadTimeCardDetail adds the "Modified" and
    /// "OrderedFirstLastName" columns to table 0.
    /// </summary>
    DataSet dstimecarddetail;
    /// <summary>
    /// Template payroll types, the second set returned by the combined load call, passed unchanged
    /// to the templated view.
    /// </summary>
    DataSet dsPayrollTypes;

    string timeCardSys;
    /// <summary>
    /// Gets and sets the Timecard System for the Timecard to display.
    /// </summary>
    public string TimeCardSys
    {
      get { return timeCardSys; }
      set { timeCardSys = value; }
    }

    #region contructors
    /// <summary>
    /// Set once by the constructor. When true, the form stays hidden and the templated view prints
    /// itself as soon as data has loaded.
    /// </summary>
    bool _printMode;
    /// <summary>
    /// Gets the mode indicating if the form is used for printing.
    /// </summary>
    public bool PrintMode
    {
      get { return _printMode; }
    }

    /// <summary>
    /// Export columns of the chosen template, loaded on the worker and handed to the templated
    /// view.
    /// </summary>
    List<BDExportColumn> exportColumns;


    /// <summary>
    /// Security checks read in the Load handler. Either one makes the Edit and Save buttons appear
    /// in the default view.
    /// </summary>
    bool IsAdmin;
    bool CanCreateTimeCard;


    /// <summary>
    /// Initializes a new instance of the <see cref="TimeCardDetailForm"/> class.
    /// </summary>
    /// <param name="PrintMode">if set to <c>true</c> [print mode].</param>
    public TimeCardDetailForm(bool PrintMode)
      : this()
    {
      _printMode = PrintMode;
      //now show the form so that the form is allocated to the right monitor
      //if the print mode is not true
      this.Visible = !PrintMode;
    }

    /// <summary>
    /// Keyed by ContactSys, with one entry per distinct contact in the detail rows. It is cleared
    /// and refilled on every load, so a reload after saving does not hit duplicate keys.
    /// </summary>
    Dictionary<int, UserInfo> timecardUserInfo = new Dictionary<int, UserInfo>();

    /// <summary>
    /// Initializes a new instance of the <see cref="TimeCardDetailForm"/> class.
    /// </summary>
    public TimeCardDetailForm()
    {
      InitializeComponent();

      Icon = Properties.ResourcesEx.Schedule;
      statusHistoryReviewToolStripMenuItem.Image = Properties.ResourcesEx.CalendarClock16;
      cancelToolStripMenuItem.Image = Properties.ResourcesEx.Close16;

      // Replaces the SingleSelect mode set in the designer. HandleControls later switches between
      // this row-selection mode and Normal mode for editing.
      fpsTimeCardDetail_Sheet1.OperationMode = OperationMode.RowMode;

      timeCardViewsUC.ShowTimecardHeader = true;
      // The templated view is display-only; hours are changed only through the grid in the default
      // view.
      timeCardViewsUC.IsHoursColumnReadOnly = true;
    }

    #endregion


    /// <summary>
    /// Loads the data.
    /// </summary>
    public void LoadData()
    {
      // NOTE: Don't show the window while PrintMode is on. The "PrintMode" flag is used
      // behind the scenes to print out the timecards w/o being visible on the desktop.
      this.Visible = !this.PrintMode;

      //Ensure handle is created before calling Invoke in the BGW completed event.
      if (!IsHandleCreated) { CreateHandle(); }

      //when the form loads, start the loading progress.
      bgwLoadTimeCardDetail.RunWorkerAsync();
      // Set after the worker starts, so HandleControls shows the wait cursor and disables the view
      // switches, Print and Edit until the completion handler clears it.
      isBusy = true;
      HandleControls();
    }

    private void TimeCardDetail_Load(object sender, EventArgs e)
    {
      try
      {
        LoadData();
        // The worker's completion is posted to the UI thread, so it runs only after this handler
        // returns and sees these flags when it sets the Edit and Save buttons.
        IsAdmin = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.ADMINISTRATOR_GRANTED);
        CanCreateTimeCard = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.TIME_SHEET_MANAGEMENT_CREATE_TIME_CARD);
      }
      catch (Exception ex)
      {
        AdvMessageBoxExt.Show(ex);
        // Clears the busy state here so the form is not left disabled when loading fails.
        isBusy = false;
        HandleControls();
      }
    }


    #region BackGroudWorker
    private void bgwLoadTimeCardDetail_DoWork(object sender, DoWorkEventArgs e)
    {
      // Skips loading when no one is logged in, unless the session only lost its connection. The
      // completion handler then builds the grid from whatever the fields already hold.
      if (!EIOBoardData.IsLoggedIn()
        && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
      {
        return;
      }

      LoadTimeCardDetail(); return;
    }

    private void LoadTimeCardDetail()
    {
      // One call returns both sets: index 0 holds the timecard detail rows and index 1 the
      // template payroll types. TemplateRow must be set, because its TimeCardTemplateSys selects
      // the template.
      DataSet[] ds = EIOBoardData.DABoard.GetAllAtOnceTimeCardDetails_TemplatePayrollTypes(TimeCardSys, Convert.ToInt32(TemplateRow["TimeCardTemplateSys"]));
      dstimecarddetail = ds[0];

      // On a null detail set the method stops before replacing the payroll types, export columns
      // or user info, so those keep their previous values.
      if (dstimecarddetail == null)
      { return; }
      if (!dstimecarddetail.Tables[0].Columns.Contains("Modified"))
      {
        dstimecarddetail.Tables[0].Columns.Add("Modified");
      }
      // Adds a computed display-name column. If only one of FirstName and LastName is present,
      // that column is copied as is. Otherwise the company name order picks the format, e.g.
      // "Last, First" for LastName order and "First Last" for any other order.
      if (!dstimecarddetail.Tables[0].Columns.Contains("LastName"))
      {
        dstimecarddetail.Tables[0].Columns.Add(new DataColumn("OrderedFirstLastName", typeof(string), "FirstName"));
      }
      else if (!dstimecarddetail.Tables[0].Columns.Contains("FirstName"))
      {
        dstimecarddetail.Tables[0].Columns.Add(new DataColumn("OrderedFirstLastName", typeof(string), "LastName"));
      }
      else if (DACompanySettings.Settings.SortOrder == NameOrder.LastName)
      {
        dstimecarddetail.Tables[0].Columns.Add(new DataColumn("OrderedFirstLastName", typeof(string), @"LastName+', '+FirstName"));
      }
      else
      {
        dstimecarddetail.Tables[0].Columns.Add(new DataColumn("OrderedFirstLastName", typeof(string), @"FirstName+' '+LastName"));
      }

      dsPayrollTypes = ds[1];

      exportColumns = EIOBoardData.DABoard.GetExportColumns(Convert.ToInt32(TemplateRow["TimeCardTemplateSys"])).ToList<BDExportColumn>();


      // Emptied first because Dictionary.Add below throws on a key left over from an earlier load.
      timecardUserInfo.Clear();
      List<UserInfo> userInfo = new List<UserInfo>();
      List<int> contactSysAdded = new List<int>();
      // Makes one SearchUsers call per distinct ContactSys. contactSysAdded stops repeats, so a
      // contact with many detail rows is looked up only once, and the first match of each search
      // is kept.
      foreach (DataRow dr in dstimecarddetail.Tables[0].Rows)
      {
        if (!contactSysAdded.Contains(Convert.ToInt32(dr["ContactSys"])))
        {
          ArrayList<Item> contactSysparam = new ArrayList<Item>();
          contactSysparam.Add(new Item("ContactSys", dr["ContactSys"]));
          userInfo.Add(UserInfo.UserInfoFactory(
            EIOBoardData.DABoard.SearchUsers(contactSysparam))[0]);
          contactSysAdded.Add(Convert.ToInt32(dr["ContactSys"]));
        }
      }
      foreach (UserInfo user in userInfo)
      {
        timecardUserInfo.Add(user.ContactSys, user);
      }
      userInfo = null;
    }

    #endregion

    private void btnClose_Click(object sender, EventArgs e)
    {
      try
      {
        Close();
      }
      catch (System.Exception ex)
      {
        AdvMessageBoxExt.Show(ex);
      }
    }


    private void bgwLoadTimeCardDetail_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Returns without touching any control when the run was cancelled or the form has no live
      // window handle.
      if (e.Cancelled || !IsHandleCreated || IsDisposed) { return; }

      try
      {
        // If this runs off the UI thread, the handler re-posts itself with BeginInvoke and
        // returns. The finally block checks InvokeRequired, so only the UI-thread run clears the
        // busy state.
        if (InvokeRequired)
        {
          BeginInvoke(new MethodInvoker(() => { this.bgwLoadTimeCardDetail_RunWorkerCompleted(sender, e); }));
          return;
        }

        if (e.Error != null)
        {
          // Load and save errors share this message; the worker's exception is attached as the
          // inner exception so it can be seen under Details.
          AdvMessageBoxExt.Show(new Exception("Error when loading or saving data.  Click 'Details' for more information.", e.Error), "Workplace Error");
          return;
        }

        OnLoadTimeCardDetailData();
      }
      catch (System.Exception ex)
      {
        AdvMessageBoxExt.Show(ex, "Workplace Error");
      }
      finally
      {
        if (!InvokeRequired)
        {
          isBusy = false;
          HandleControls();
        }
      }
    }

    /// <summary>
    /// Called when the load timecard detail data worker is completed.
    /// </summary>
    private void OnLoadTimeCardDetailData()
    {
      // Clears the grid so a reload does not append to the old rows.
      fpsTimeCardDetail_Sheet1.RowCount = 0;

      if (dstimecarddetail == null || dstimecarddetail.Tables.Count == 0) { return; }

      int count = dstimecarddetail.Tables[0].Rows.Count;
      int row = 0;

      // currTimecard holds the TimeCardSys of the group being written and numTimecards counts the
      // groups. timecardDetailTimecardSheetIndex is the first detail row of the current group,
      // which is where its subtotal range starts.
      int currTimecard = -1;
      int numTimecards = 0;
      int timecardDetailTimecardSheetIndex = 0;

      for (int i = 0; i < count; i++)
      {
        // Rows with a null or zero TimecardDetailType are left out of the grid entirely.
        if ((dstimecarddetail.Tables[0].Rows[i]["TimecardDetailType"] is DBNull)
          || Convert.ToInt32(dstimecarddetail.Tables[0].Rows[i]["TimecardDetailType"]) == 0)
        { continue; }

        // Any change of TimeCardSys from the previous shown row starts a new group. Rows of one
        // timecard must therefore come together to be totalled together.
        if (currTimecard != Convert.ToInt32(dstimecarddetail.Tables[0].Rows[i]["TimeCardSys"]))
        {
          if (numTimecards > 0)
          {
            // Example: timecard A with two details and B with one gives header 0, details 1–2, a
            // subtotal at row 3 summing rows 1 to 2, header 4 and detail 5. Row is advanced by one
            // to step past the appended subtotal.
            this.AddTotalRow(false, timecardDetailTimecardSheetIndex, (this.fpsTimeCardDetail_Sheet1.Rows.Count - 1));
            row += 1;
          }
          //This is a new timecard
          fpsTimeCardDetail_Sheet1.RowCount += 1;
          //Set a page break in the sheet
          fpsTimeCardDetail_Sheet1.SetRowPageBreak(row, true);

          // The header spans all four columns. Its start and end dates pass through DateOffsetObj
          // before they are formatted.
          fpsTimeCardDetail_Sheet1.Cells[row, 0].ColumnSpan = 4;
          fpsTimeCardDetail_Sheet1.Cells[row, 0].BackColor = Color.Red;
          fpsTimeCardDetail_Sheet1.Cells[row, 0].Text = string.Format("{0} from {1} to {2}",
            dstimecarddetail.Tables[0].Rows[i]["EmployeeName"],
            Convert.ToDateTime(EIOBoardData.DABoard.DateOffsetObj(dstimecarddetail.Tables[0].Rows[i]["StartDate"], false)).ToShortDateString(),
            Convert.ToDateTime(EIOBoardData.DABoard.DateOffsetObj(dstimecarddetail.Tables[0].Rows[i]["EndDate"], false)).ToShortDateString());
          currTimecard = Convert.ToInt32(dstimecarddetail.Tables[0].Rows[i]["TimeCardSys"]);

          row += 1;
          timecardDetailTimecardSheetIndex = row;
          numTimecards += 1;
        }

        fpsTimeCardDetail_Sheet1.RowCount += 1;
        fpsTimeCardDetail_Sheet1.Cells[row, 0].Text = Convert.ToDateTime(dstimecarddetail.Tables[0].Rows[i]["WorkDate"]).ToShortDateString();
        fpsTimeCardDetail_Sheet1.Cells[row, 1].Text = dstimecarddetail.Tables[0].Rows[i]["EmployeeName"].ToString();
        // The ContactSys in the name cell's Tag and the loaded hours in the Hours cell's Tag are
        // read back by the status history, reset and save code.
        fpsTimeCardDetail_Sheet1.Cells[row, 1].Tag = dstimecarddetail.Tables[0].Rows[i]["ContactSys"];
        fpsTimeCardDetail_Sheet1.Cells[row, 2].Text = dstimecarddetail.Tables[0].Rows[i]["PayrollType"].ToString();
        fpsTimeCardDetail_Sheet1.Cells[row, 3].Value = Convert.ToSingle(dstimecarddetail.Tables[0].Rows[i]["PaidTime"]);
        fpsTimeCardDetail_Sheet1.Cells[row, 3].Tag = Convert.ToSingle(dstimecarddetail.Tables[0].Rows[i]["PaidTime"]);
        // Only detail rows get a row Tag (their TimeCardDetailSys). Header and total rows keep
        // null, which is how the menu, double-click, reset and save code tell them apart.
        fpsTimeCardDetail_Sheet1.Rows[row].Tag = dstimecarddetail.Tables[0].Rows[i]["TimeCardDetailSys"];

        row += 1;
      }

      // Applies the current view choice now that data exists. In PrintMode this also fills the
      // templated view before it prints below.
      radioButtonTemplateView_CheckedChanged(this, EventArgs.Empty);

      // With at most one timecard, a single total over the whole sheet is enough. With more, the
      // last group gets its subtotal and then a grand total is added. Continuing the example: a
      // subtotal at row 6 sums row 5, and a grand total at row 7 sums rows 0 to 6.
      if (numTimecards < 2)
      {
        this.AddTotalRow(false, 0, (this.fpsTimeCardDetail_Sheet1.Rows.Count - 1));
        row += 1;
      }
      else
      {
        AddTotalRow(false, timecardDetailTimecardSheetIndex, (this.fpsTimeCardDetail_Sheet1.Rows.Count - 1));
        row += 1;
        AddTotalRow(true, 0, (this.fpsTimeCardDetail_Sheet1.Rows.Count - 1));
        row += 1;
      }

      if (PrintMode) { timeCardViewsUC.PrintSheet(); }
    }

    private void AddTotalRow(bool isGrandTotal, int sumFromRowIndex, int sumToRowIndex)
    { AddTotalRow(fpsTimeCardDetail_Sheet1, isGrandTotal, sumFromRowIndex, sumToRowIndex); }

    /// <summary>
    /// Appends a total row, or inserts it at totalRowIndex, and gives every NumberCellType column a
    /// SUM formula over the given rows. The first visible column gets the label. A grand total
    /// divides by 2 because its range includes the subtotal rows as well as the details: subtotals
    /// 8 and 6 over details summing 14 give a SUM of 28, shown as 14.
    /// </summary>
    public static void AddTotalRow(SheetView sheet, bool isGrandTotal, int sumFromRowIndex, int sumToRowIndex, int? totalRowIndex = null)
    {

      NumberCellType nct = new NumberCellType();
      nct.ReadOnly = true;
      nct.DecimalPlaces = 2;
      nct.Static = true;

      TextCellType totalText = new TextCellType();
      totalText.ReadOnly = true;
      totalText.Static = true;

      if (!totalRowIndex.HasValue) { totalRowIndex = sheet.Rows.Count; }
      // A negative end index, as when the sheet is empty and Rows.Count - 1 is -1, is clamped to
      // row 0.
      if (sumToRowIndex < 0) { sumToRowIndex = 0; }

      bool foundTotalCell = false;
      for (int i = 0; i < sheet.ColumnCount; i++)
      {
        if (sheet.Columns[i].CellType is NumberCellType)
        {
          if (!foundTotalCell)
          {
            foundTotalCell = true;
            // The row is added only when the first numeric column is found, so a sheet without
            // number columns gets no total row.
            sheet.Rows.Add(totalRowIndex.Value, 1);
            sheet.Rows[totalRowIndex.Value].BackColor = isGrandTotal ? Color.SlateBlue : Color.LightSkyBlue;

            foreach (Column column in sheet.Columns)
            {
              if (!column.Visible) { continue; }

              sheet.Cells[totalRowIndex.Value, column.Index].CellType = totalText;
              sheet.Cells[totalRowIndex.Value, column.Index].Text = isGrandTotal ? "Grand Totals:" : "Totals:";
              break;
            }
          }

          sheet.Cells[totalRowIndex.Value, i].CellType = nct;
          // The range runs from the cell at sumFromRowIndex to the cell at sumToRowIndex in the
          // same column.
          sheet.Cells[totalRowIndex.Value, i].Formula = string.Format("SUM({0}:{1})/{2}", sheet.Cells[sumFromRowIndex, i], sheet.Cells[sumToRowIndex, i], isGrandTotal ? 2d : 1d);
        }
      }
    }

    private void PrintSheet()
    {
      try
      {
        // The default view prints the grid with border, column header and grid lines but no color.
        // The export view hands printing to the view control.
        if (radioButtonDefaultView.Checked)
        {
          fpsTimeCardDetail.Sheets[0].PrintInfo.ShowBorder = true;
          fpsTimeCardDetail.Sheets[0].PrintInfo.ShowColumnHeader = PrintHeader.Show;
          fpsTimeCardDetail.Sheets[0].PrintInfo.ShowRowHeader = PrintHeader.Hide;
          fpsTimeCardDetail.Sheets[0].PrintInfo.ShowGrid = true;
          fpsTimeCardDetail.Sheets[0].PrintInfo.ShowColor = false;
          fpsTimeCardDetail.Sheets[0].PrintInfo.Footer = "/fz\"10\" Printed " + DateTime.Now.ToString();
          fpsTimeCardDetail.Sheets[0].PrintInfo.Header = "/fz\"10\" Workplace Timesheet";
          fpsTimeCardDetail.Sheets[0].PrintInfo.ShowShadows = true;

          this.fpsTimeCardDetail.SafePrint(fpsTimeCardDetail, 0);
        }
        else //export style
        {
          timeCardViewsUC.PrintSheet();
        }
      }
      catch (Win32Exception)
      {
        // A Win32Exception is reported as a failure to reach the printer rather than as a general
        // error.
        AdvMessageBoxExt.Show("Failed to contact the printer.", "Workplace Error", AdvMessageBoxIcon.Warning);
        return;
      }
      catch (System.Exception ex)
      {
        AdvMessageBoxExt.Show(ex);
      }
    }

    private void btnPrint_Click(object sender, EventArgs e)
    {
      PrintSheet();
    }

    private void statusHistoryReviewToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        using (StatusHistoryReviewForm frmStatusHistoryReview = new StatusHistoryReviewForm())
        {
          // The active row is set by the right-click MouseDown handler. ContactSys comes from the
          // name cell's Tag, and the Date cell's value is converted to a date used as both the
          // start and the end date.
          int selectedSheetRow = fpsTimeCardDetail.Sheets[0].ActiveRowIndex;
          frmStatusHistoryReview.ContactSys = Convert.ToInt32(fpsTimeCardDetail.Sheets[0].Cells[selectedSheetRow, 1].Tag);
          frmStatusHistoryReview.StartDate = Convert.ToDateTime(fpsTimeCardDetail.Sheets[0].Cells[selectedSheetRow, 0].Value).Date;
          frmStatusHistoryReview.EndDate = Convert.ToDateTime(fpsTimeCardDetail.Sheets[0].Cells[selectedSheetRow, 0].Value).Date;
          frmStatusHistoryReview.ShowDialog();
        }
      }
      catch (Exception ex)
      {
        AdvMessageBoxExt.Show(ex);
      }
    }

    private void contextMenuStripStatusHistory_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      try
      {
        // The menu is cancelled when there is no active row, on header and total rows (null Tag),
        // and while editing.
        if (fpsTimeCardDetail.Sheets[0].ActiveRow == null
          || (fpsTimeCardDetail.Sheets[0].ActiveRow != null && fpsTimeCardDetail.Sheets[0].ActiveRow.Tag == null) || isEdit)
        {
          e.Cancel = true;
        }
      }
      catch (Exception ex)
      {
        AdvMessageBoxExt.Show(ex);
      }
    }

    private void fpsTimeCardDetail_CellDoubleClick(object sender, CellClickEventArgs e)
    {
      try
      {
        // Only a left double-click on a detail row opens the status history.
        if (e.Button != MouseButtons.Left
          || fpsTimeCardDetail.Sheets[0].ActiveRow == null
          || (fpsTimeCardDetail.Sheets[0].ActiveRow != null && fpsTimeCardDetail.Sheets[0].ActiveRow.Tag == null))
        {
          return;
        }
        else
        {
          this.statusHistoryReviewToolStripMenuItem_Click(sender, e);
        }
      }
      catch (Exception ex)
      {
        AdvMessageBoxExt.Show(ex);
      }
    }

    private void fpsTimeCardDetail_MouseDown(object sender, MouseEventArgs e)
    {
      try
      {
        if (e.Button != MouseButtons.Right) { return; }

        // Finds the cell under the pointer in the first viewport and makes its row active, so the
        // context menu and status history act on the clicked row rather than the previous
        // selection.
        FarPoint.Win.Spread.Model.CellRange cell = fpsTimeCardDetail.GetCellFromPixel(0, 0, e.X, e.Y);
        if (cell == null) { return; }

        fpsTimeCardDetail_Sheet1.SetActiveCell(cell.Row, cell.Column, true);
        fpsTimeCardDetail_Sheet1.AddSelection(cell.Row, 0, 1, 1);
      }
      catch (Exception ex)
      {
        AdvMessageBoxExt.Show(ex);
      }
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
      try
      {
        EIOBoardData.OpenHelp("Create_Timecards.htm");
      }
      catch (Exception ex)
      {
        AdvMessageBoxExt.Show(ex);
      }
    }
    /// <summary>
    /// Handles the VisibleChanged event of the TimeCardDetailForm control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void TimeCardDetailForm_VisibleChanged(object sender, EventArgs e)
    {
      // Undoes any attempt to show the form while PrintMode is set.
      if (PrintMode)
      {
        Visible = false;
      }
    }

    /// <summary>
    /// This handler is attached only to the Export View button. Checking Default View unchecks that
    /// button, which raises this handler as well.
    /// </summary>
    private void radioButtonTemplateView_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        timeCardViewsUC.Visible = radioButtonTemplateView.Checked;
        fpsTimeCardDetail.Visible = !radioButtonTemplateView.Checked;

        // Edit and Save appear only in the default grid view, and only for users with either
        // permission.
        buttonEdit.Visible = !radioButtonTemplateView.Checked && (CanCreateTimeCard|| IsAdmin);
        buttonSave.Visible = !radioButtonTemplateView.Checked && (CanCreateTimeCard|| IsAdmin);

        // The view control is rebuilt from the current fields every time it becomes visible, and
        // in PrintMode even while it is hidden.
        if (timeCardViewsUC.Visible || PrintMode)
        {
          GenerateTemplatedViewData();
        }
      }
      catch (Exception ex)
      {
        AdvMessageBoxExt.Show(ex);
      }
    }

    DataRow _templateRow;
    /// <summary>
    /// Gets and sets the template row of the template chosen to sort the timecard entries with.
    /// </summary>
    public DataRow TemplateRow { get { return _templateRow; } set { _templateRow = value; } }

    /// <summary>
    /// Hands all loaded data to the view control and has it redraw, so LoadTimeCardDetail must have
    /// filled the fields first.
    /// </summary>
    private void GenerateTemplatedViewData()
    {
      timeCardViewsUC.TemplateRow = TemplateRow;
      timeCardViewsUC.TemplatePayrollTypes = dsPayrollTypes;
      timeCardViewsUC.TimeCard = dstimecarddetail;
      timeCardViewsUC.TimecardUserInfo = timecardUserInfo;
      timeCardViewsUC.TemplateExportColumns = exportColumns;
      timeCardViewsUC.DisplayData();
    }

    private void fpsTimeCardDetail_SubEditorOpening(object sender, SubEditorOpeningEventArgs e)
    {
      try
      {
        // Always cancels, so no sub-editor opens on any cell and the Hours cell can only be edited
        // by typing.
        e.Cancel = true;
      }
      catch (Exception ex)
      {
        AdvMessageBoxExt.Show(ex);
      }
    }

    /// <summary>
    /// Handles the controls.
    /// </summary>
    void HandleControls()
    {
      // Derived from isBusy and isEdit. Cells become editable (Normal mode) only when editing and
      // idle. While editing, the view switches and Print are off and the Edit button becomes
      // Cancel.
      this.UseWaitCursor = isBusy;

      radioButtonDefaultView.Enabled = !isBusy && !isEdit;
      radioButtonTemplateView.Enabled = !isBusy && !isEdit;

      fpsTimeCardDetail_Sheet1.OperationMode = !isBusy && isEdit
        ? OperationMode.Normal
        : OperationMode.RowMode;

      btnPrint.Enabled = !isBusy && !isEdit;

      buttonEdit.Text = isEdit ? "&Cancel" : "&Edit";
      buttonEdit.Image = isEdit
        ? Properties.ResourcesEx.Close16
        : Properties.ResourcesEx.Edit16;
      buttonEdit.Enabled = !isBusy;
      buttonSave.Enabled = !isBusy && isEdit;
    }

    /// <summary>
    /// Built on the UI thread by Save and read by the save worker.
    /// </summary>
    List<TimecardUpdateData> timecardUpdateList;

    private void ResetGridRows()
    {
      for (int i = 0; i < fpsTimeCardDetail_Sheet1.Rows.Count; i++)
      {
        if (fpsTimeCardDetail_Sheet1.Rows[i].Tag == null) { continue; }
        // Restores each detail row's Hours from the loaded value kept in the cell Tag, discarding
        // unsaved edits.
        fpsTimeCardDetail_Sheet1.Cells[i, 3].Value = fpsTimeCardDetail_Sheet1.Cells[i, 3].Tag;
      }
    }

    /// <summary>
    /// isEdit is set by the Edit button and cleared by Cancel or a successful save. isBusy is true
    /// while either worker runs.
    /// </summary>
    bool isEdit;
    bool isBusy;

    private void buttonEdit_Click(object sender, EventArgs e)
    {
      try
      {
        if (!isEdit)
        {
          isEdit = true;
          HandleControls();
        }
        else
        {
          isEdit = false;
          HandleControls();
          ResetGridRows();
        }
      }
      catch (Exception ex)
      {
        AdvMessageBoxExt.Show(ex);
      }
    }

    private void buttonSave_Click(object sender, EventArgs e)
    {
      try
      {
        // A new list is built on each save. If nothing changed it stays empty, and the worker
        // still runs.
        timecardUpdateList = new List<TimecardUpdateData>();

        for (int i = 0; i < fpsTimeCardDetail_Sheet1.Rows.Count; i++)
        {
          // Only rows whose hours differ from the loaded value are sent. Header and total rows
          // have a null row Tag and are skipped.
          if (fpsTimeCardDetail_Sheet1.Rows[i].Tag == null) { continue; }
          // Compares as float, so, for example, 8 and 8.00 count as unchanged.
          if (Convert.ToSingle(fpsTimeCardDetail_Sheet1.Cells[i, 3].Value)
            != Convert.ToSingle(fpsTimeCardDetail_Sheet1.Cells[i, 3].Tag))
          {
            TimecardUpdateData tcud = new TimecardUpdateData();
            tcud.PaidHours = Convert.ToSingle(fpsTimeCardDetail_Sheet1.Cells[i, 3].Value);
            tcud.TimecardDetailSys = Convert.ToInt32(fpsTimeCardDetail_Sheet1.Rows[i].Tag);
            timecardUpdateList.Add(tcud);
          }
        }

        backgroundWorkerSaveTimecard.RunWorkerAsync();
        isBusy = true;
        HandleControls();
      }
      catch (Exception ex)
      {
        AdvMessageBoxExt.Show(ex);
      }

    }

    private void backgroundWorkerSaveTimecard_DoWork(object sender, DoWorkEventArgs e)
    {
      if (!EIOBoardData.IsLoggedIn()
        && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
      {
        return;
      }

      // Sends the changes, then reloads into the shared fields on the same worker thread. The grid
      // keeps the edited values, while the templated view is rebuilt from the reloaded data on
      // completion.
      EIOBoardData.DABoard.UpdateTimeCardDetails(timecardUpdateList);

      LoadTimeCardDetail();
    }

    private void backgroundWorkerSaveTimecard_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      if (e.Cancelled || !IsHandleCreated || IsDisposed) { return; }

      try
      {
        isBusy = false;
        HandleControls();

        if (InvokeRequired)
        {
          BeginInvoke(new MethodInvoker(() => { this.bgwLoadTimeCardDetail_RunWorkerCompleted(sender, e); }));
          return;
        }

        if (e.Error != null)
        {
          AdvMessageBoxExt.Show(new Exception("Error when loading or saving data.  Click 'Details' for more information.", e.Error), "Workplace Error");
          return;
        }

        // Copies every row's current Hours into its Tag, so the saved values become the new
        // baseline for the next reset or save.
        for (int i = 0; i < fpsTimeCardDetail_Sheet1.Rows.Count; i++)
        {
          fpsTimeCardDetail_Sheet1.Cells[i, 3].Tag = fpsTimeCardDetail_Sheet1.Cells[i, 3].Value;
        }

        isEdit = false;
        HandleControls();

        GenerateTemplatedViewData();
      }
      catch (System.Exception ex)
      {
        AdvMessageBoxExt.Show(ex, "Workplace Error");
      }
      finally
      {
        if (!InvokeRequired)
        {
          isBusy = false;
          HandleControls();
        }
      }
    }

    private void TimeCardDetailForm_KeyUp(object sender, KeyEventArgs e)
    {
      try
      {
        // F1 opens help, and Ctrl+P prints only while Print is enabled. KeyPreview, set in the
        // designer, lets the form see these keys before the focused control does.
        if (e.Handled) { return; }
        if (e.KeyCode == Keys.F1) { this.btnHelp_Click(sender, e); }
        else if (e.KeyCode == Keys.P && e.Control && btnPrint.Enabled) { this.btnPrint_Click(sender, e); }
        else { return; }

        e.Handled = true;
      }
      catch (System.Exception exc)
      {
        AdvMessageBoxExt.Show(exc, "Workplace Error");
      }
    }
  }
}
