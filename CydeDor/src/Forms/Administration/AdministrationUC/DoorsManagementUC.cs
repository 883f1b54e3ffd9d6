/*
 * Lists an organization's doors in a grid and lets the user add, edit and delete them. Loading the
 * control or setting OrganizationSys starts a BackgroundWorker that fetches doors, locations and
 * statuses. When it finishes, the two combo boxes are filled, each door's StatusSys and
 * LocationSys are resolved to the loaded objects, and the doors go into the binding source behind
 * the grid. One UCState field drives the buttons: New or Edit relabels them as Add or Update plus
 * Cancel, and a second press validates and saves through InsertUpdate, then reloads. A reload
 * requested while the worker runs is recorded in loadDoorsAgain and served by the worker's loop or
 * by the completion handler.
 */
using CydeDor.BasicData;
using HelperLibrary;
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using CydeDor.UserControls.Administration;
using System.Linq;

namespace CydeDor.Forms.Administration.AdministrationUC
{
  /// <summary>
  /// A user control to manage Doors(equipment)
  /// </summary>
  public partial class DoorsManagementUC : UserControl, IAdministrationTab
  {
    /// <summary>
    /// Indicates the state of user control
    /// </summary>
    EditingMode UCState = EditingMode.Normal;
    /// <summary>
    /// Indicates to reload data again
    /// </summary>
    bool loadDoorsAgain = false;
    /// <summary>
    /// Indicates the selected system during editing
    /// </summary>
    int lastSelectedSys = -1;
    /// <summary>
    /// Organization system
    /// </summary>
    int organizationSys = -1;
    /// <summary>
    /// To bind the data to grid view
    /// </summary>
    BindingSource bsDoors = new BindingSource(typeof(BDDoor), null);
    /// <summary>
    /// Loaded statuses
    /// </summary>
    List<BDStatus> lstStatuses;
    /// <summary>
    /// Loaded locations
    /// </summary>
    List<BDLocation> lstLocations;
    /// <summary>
    /// Constructor
    /// </summary>
    public DoorsManagementUC()
    {
      InitializeComponent();

      // In design mode, or when EIOBoardData.DASettings is null, the grid is left unbound. Turning
      // off AutoGenerateColumns means only the five designer columns, matched by DataPropertyName,
      // are shown.
      if (this.DesignMode || EIOBoardData.DASettings == null)
        return;
      dgvDoors.AutoGenerateColumns = false;
      dgvDoors.DataSource = bsDoors;
    }
    /// <summary>
    /// Form loaded
    /// </summary>
    private void DoorsManagementUC_Load(object sender, EventArgs e)
    {
      if (this.DesignMode || EIOBoardData.DASettings == null)
        return;
      // The value -1 means no organization yet; in that case the OrganizationSys setter starts the
      // load once it is assigned.
      if (OrganizationSys != -1)
        InitiateData();
    }
    /// <summary>
    /// Initiate data
    /// </summary>
    private void InitiateData()
    {
      // Calling RunWorkerAsync on a busy BackgroundWorker throws InvalidOperationException.
      // Setting the flag instead makes the running worker loop again, or makes the completion
      // handler start a fresh run.
      if (this.bwLoadDoors.IsBusy)
        loadDoorsAgain = true;
      else
        this.bwLoadDoors.RunWorkerAsync();
      // Any unsaved New or Edit state is dropped and the buttons return to Normal.
      UCState = EditingMode.Normal;
      RefreshButtonState();
    }
    /// <summary>
    /// Load doors worker completed
    /// </summary>
    private void bwLoadDoors_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      if (this.IsDisposed)
        return;
      if (this.InvokeRequired)
      {
        // Re-enters this handler on the UI thread, because it touches controls.
        this.Invoke((MethodInvoker)delegate { bwLoadDoors_RunWorkerCompleted(sender, e); });
        return;
      }
      // A reload requested after the worker's last loop check is started here.
      if (loadDoorsAgain)
      {
        // This run's results are thrown away; the next run's completion fills the controls.
        loadDoorsAgain = false;
        this.bwLoadDoors.RunWorkerAsync();
        return;
      }
      UseWaitCursor = false;
      // On error, the combo boxes and grid keep their previous contents.
      if (e.Error != null)
      {
        AdvMessageBoxExt.Show(e.Error);
        return;
      }
      try
      {
        // "<None>" sits at index 0 in both combo boxes. InsertUpdate and
        // cboDoorStatus_SelectedIndexChanged treat index 0 as no value.
        cboDoorLocation.Items.Clear();
        cboDoorLocation.Items.Add("<None>");
        cboDoorLocation.Items.AddRange(lstLocations.ToArray());
        cboDoorStatus.Items.Clear();
        cboDoorStatus.Items.Add("<None>");
        cboDoorStatus.Items.AddRange(lstStatuses.ToArray());
        bsDoors.Clear();

        if (e.Result != null)
        {
          foreach (BDDoor door in (List<BDDoor>)e.Result)
          {
            // Attaches the loaded status object with the same StatusSys, so RefreshButtonState can
            // select that same instance in the combo. If several match, the last one wins.
            if (door.StatusSys != -1)
            {
              foreach (BDStatus status in lstStatuses)
              {
                if (status.StatusSys == door.StatusSys)
                  door.Status = status;
              }
            }
            if (door.LocationSys != -1)
            {
              foreach (BDLocation location in lstLocations)
              {
                // Locations are matched on OrganizationLocationSys against the door's LocationSys.
                if (location.OrganizationLocationSys == door.LocationSys)
                  door.Location = location;
              }
            }
            bsDoors.Add(door);
          }
        }

        // With no row selected, Edit and Delete stay disabled until the user picks a door.
        dgvDoors.ClearSelection();
        RefreshButtonState();
      }
      catch (Exception ex)
      {
        AdvMessageBoxExt.Show(ex);
      }
    }
    /// <summary>
    /// Load doors
    /// </summary>
    private void bwLoadDoors_DoWork(object sender, DoWorkEventArgs e)
    {
      // Nothing is fetched unless the session is logged in or its connection was lost; then Result
      // stays null and the grid ends up empty.
      if (EIOBoardData.IsLoggedIn() || EIOBoardData.SessionStatus == ApplicationSessionStatus.ConnectionLost)
      {
        // Each pass clears the flag before fetching. If InitiateData sets it again mid-fetch,
        // another pass runs within the same worker run, and Result holds the last pass's doors.
        loadDoorsAgain = true;
        while (loadDoorsAgain)
        {
          loadDoorsAgain = false;
          DataSet dsTmp = EIOBoardData.DABoard.GetDoors(OrganizationSys);
          if (dsTmp != null && dsTmp.Tables.Count > 0)
          {
            List<BDDoor> lstTmp = dsTmp.Tables[0].ToList<BDDoor>(false);
            e.Result = lstTmp;
          }
          // Locations are expected at index 0 and statuses at index 1; a missing table yields an
          // empty list.
          DataSet[] dsLocation_Status = EIOBoardData.DABoard.GetAllAtOnceLocations_Statuses(OrganizationSys);
          dsTmp = dsLocation_Status[0];
          if (dsTmp != null && dsTmp.Tables.Count > 0)
            lstLocations = dsTmp.Tables[0].ToList<BDLocation>(false);
          else
            lstLocations = new List<BDLocation>();
          dsTmp = dsLocation_Status[1];
          if (dsTmp != null && dsTmp.Tables.Count > 0)
            lstStatuses = dsTmp.Tables[0].ToList<BDStatus>(false);
          else
            lstStatuses = new List<BDStatus>();
        }
      }
    }
    /// <summary>
    /// Add a new door
    /// </summary>
    private void btnNew_Click(object sender, EventArgs e)
    {
      try
      {
        if (bwLoadDoors.IsBusy)
          return;

        // The first press enters New mode and blanks the fields; the second press, labelled Add,
        // saves.
        if (UCState == EditingMode.Normal)
          UCState = EditingMode.New;
        else
        {
          if (InsertUpdate(true))
          {
            UCState = EditingMode.Normal;
            // RefreshButtonState is not called here; the reload's completion handler calls it once
            // data is back.
            bwLoadDoors.RunWorkerAsync();
            UseWaitCursor = true;
          }
          return;
        }
        RefreshButtonState();
      }
      catch (Exception ex)
      {
        AdvMessageBoxExt.Show(ex);
      }
    }
    /// <summary>
    /// Refreshes the button state
    /// </summary>
    private void RefreshButtonState()
    {
      try
      {
        switch (UCState)
        {
          case EditingMode.Normal:
            {
              if (dgvDoors.SelectedRows.Count > 0)
              {
                btnEdit.Enabled = btnDelete.Enabled = true;
                BDDoor currentDoor = (BDDoor)dgvDoors.SelectedRows[0].DataBoundItem;
                txtDoorName.Text = currentDoor.Name;
                txtDoorID.Text = currentDoor.DoorId;
                // Selecting index 0 first makes a door without a location show "<None>" rather
                // than the previous door's value.
                cboDoorLocation.SelectedIndex = 0;
                if (currentDoor.Location != null)
                  cboDoorLocation.SelectedItem = currentDoor.Location;
                cboDoorStatus.SelectedIndex = 0;
                if (currentDoor.Status != null)
                  cboDoorStatus.SelectedItem = currentDoor.Status;
              }
              else
                btnEdit.Enabled = btnDelete.Enabled = false;
              panel1.Enabled = false;
              btnNew.Enabled = true;
              btnNew.Text = "&New";
              btnEdit.Text = "&Edit";
              btnDelete.Text = "&Delete";
              break;
            }
          case EditingMode.New:
            {
              btnNew.Text = "&Add";
              btnDelete.Text = "    &Cancel";
              btnEdit.Enabled = false;
              btnDelete.Enabled = true;

              txtDoorID.Text = "";
              txtDoorName.Text = "";
              // A blank combo (-1) is sent as -1 by InsertUpdate, the same as "<None>".
              cboDoorLocation.SelectedIndex = -1;
              cboDoorStatus.SelectedIndex = -1;

              panel1.Enabled = true;
              break;
            }
          case EditingMode.Edit:
            {
              btnNew.Enabled = false;
              btnEdit.Enabled = btnDelete.Enabled = true;
              btnNew.Text = "&New";
              btnEdit.Text = "&Update";
              btnDelete.Text = "    &Cancel";
              panel1.Enabled = true;
              // Edit mode keeps the field values that Normal mode copied from the selected row.
              txtDoorName.Focus();
              break;
            }
        }
      }
      catch (Exception ex)
      {
        AdvMessageBoxExt.Show(ex);
      }
    }
    /// <summary>
    /// Insert or update door data
    /// </summary>
    /// <param name="insert"></param>
    /// <returns></returns>
    private bool InsertUpdate(bool insert)
    {
      if (string.IsNullOrEmpty(txtDoorName.Text))
      {
        AdvMessageBox.Show("You must enter a door name.");
        txtDoorName.Focus();
        return false;
      }
      if (string.IsNullOrEmpty(txtDoorID.Text))
      {
        AdvMessageBox.Show("You must enter a door id.");
        txtDoorID.Focus();
        return false;
      }
      // Both "<None>" (index 0) and a blank combo (-1) become -1, the same no-value marker checked
      // after loading. Example: status index 2 gives the second loaded status's StatusSys.
      int statusSys = cboDoorStatus.SelectedIndex > 0 ? ((BDStatus)cboDoorStatus.SelectedItem).StatusSys : -1;
      int locationSys = cboDoorLocation.SelectedIndex > 0 ? ((BDLocation)cboDoorLocation.SelectedItem).OrganizationLocationSys : -1;
      // A null door key makes InsertUpdateDoors insert. An update passes the selected row's
      // DoorSys.
      int? doorSys = null;
      if (insert == false)
      {
        if (dgvDoors.SelectedRows.Count > 0)
        {
          doorSys = ((BDDoor)dgvDoors.SelectedRows[0].DataBoundItem).DoorSys;
          lastSelectedSys = doorSys.Value;
        }
      }

      DataSet ds = EIOBoardData.DABoard.InsertUpdateDoors(doorSys, txtDoorName.Text, txtDoorID.Text, locationSys,
        statusSys, OrganizationSys);
      // A "1" in the first row's DoorExists column signals a duplicate ID. Returning false keeps
      // the user in New or Edit mode with their input intact.
      if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows[0]["DoorExists"].ToString() == "1")
      {
        AdvMessageBox.Show("A door with with ID already exists. Please pick another ID.");
        return false;
      }
      // Records the key of the saved door as returned in the result table.
      if (ds != null && ds.Tables[0].Columns.Contains("DoorSys"))
        lastSelectedSys = Convert.ToInt32(ds.Tables[0].Rows[0]["DoorSys"]);
      return true;
    }
    /// <summary>
    /// Door Status changed event
    /// </summary>
    private void cboDoorStatus_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Only a real status (index above 0) changes the combo's background, using that status's
      // ColorCode.
      if (cboDoorStatus.SelectedIndex > 0)
      {
        BDStatus stat = (BDStatus)cboDoorStatus.SelectedItem;
        cboDoorStatus.BackColor = stat.ColorCode;
      }
    }
    /// <summary>
    /// GridView Selection Change
    /// </summary>
    private void dgvDoors_SelectionChanged(object sender, EventArgs e)
    {
      // In Normal mode this copies the newly selected door into the form fields and enables Edit
      // and Delete.
      RefreshButtonState();
    }
    /// <summary>
    /// Door grid double clicked, initiate edit mode
    /// </summary>
    private void dgvDoors_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      // Reuses the Edit button's click path, so a double-click acts only in Normal mode with a row
      // selected.
      if (UCState == EditingMode.Normal &&
          dgvDoors.SelectedRows.Count > 0 &&
          btnEdit.Enabled)
        btnEdit.PerformClick();
    }
    /// <summary>
    /// Modifies the selected record
    /// </summary>
    private void btnEdit_Click(object sender, EventArgs e)
    {
      if (bwLoadDoors.IsBusy)
        return;
      try
      {
        // Follows the same pattern as New: the first press enters Edit mode, and the second,
        // labelled Update, saves the selected door and reloads.
        if (UCState == EditingMode.Normal)
          UCState = EditingMode.Edit;
        else
        {
          if (InsertUpdate(false))
          {
            UCState = EditingMode.Normal;
            bwLoadDoors.RunWorkerAsync();
            UseWaitCursor = true;
          }
          return;
        }
        RefreshButtonState();
      }
      catch (Exception ex)
      {
        AdvMessageBoxExt.Show(ex);
      }
    }
    /// <summary>
    /// Highlight the status column
    /// </summary>
    private void dgvDoors_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      // Index 3 is colDoorStatus in the designer's column order (DoorSys, DoorName, DoorId,
      // Status, Location). Reordering columns there changes which column gets colored.
      if (e.ColumnIndex == 3)
      {
        BDDoor currentDoor = (BDDoor)dgvDoors.Rows[e.RowIndex].DataBoundItem;
        if (currentDoor.Status != null)
          e.CellStyle.BackColor = currentDoor.Status.ColorCode;
        else
          e.CellStyle.BackColor = System.Drawing.Color.Transparent;
      }
    }
    /// <summary>
    /// Deletes the current record
    /// </summary>
    private void btnDelete_Click(object sender, EventArgs e)
    {
      if (bwLoadDoors.IsBusy)
        return;
      try
      {
        bool temp = false;
        // In Normal mode the button deletes after confirmation. In New or Edit mode it is labelled
        // Cancel and just returns to Normal.
        if (UCState == EditingMode.Normal)
        {
          BDDoor doorToDelete = (BDDoor)dgvDoors.SelectedRows[0].DataBoundItem;
          if (MessageBox.Show("Are you sure you want to permanently delete the door:\n'" +
            doorToDelete.DoorName + "'\n\nThis action cannot be undone!" +
            "\n\nThis door will no longer be available."
            , "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
          {
            // The delete runs on the UI thread before the reload starts.
            EIOBoardData.DABoard.DeleteDoor(doorToDelete.DoorSys, doorToDelete.OrganizationSys);
            bwLoadDoors.RunWorkerAsync();
            UseWaitCursor = true;
            temp = true;
          }
        }
        else
          UCState = EditingMode.Normal;

        // When a delete starts a reload, the completion handler refreshes the buttons instead.
        if (!temp)
          RefreshButtonState();
      }
      catch (Exception ex)
      {
        AdvMessageBoxExt.Show(ex);
      }
    }
    /// <summary>
    /// Gets/sets organization sys
    /// </summary>
    public int OrganizationSys
    {
      get { return organizationSys; }
      set
      {
        // Ignoring -1 and the current value means reassigning the same organization does not
        // reload.
        if (value == -1 || value == organizationSys)
          return;
        organizationSys = value;
        // After the early return, organizationSys is never -1 here, so every new organization
        // starts a load whether or not the control is visible.
        if (Visible || organizationSys != -1)
          InitiateData();
      }
    }

    #region IAdministrationTab Members
    /// <summary>
    /// Hides the base property so that setting it here also shows the wait cursor on a hosting
    /// AdministrationForm. Setting it through a Control reference bypasses this.
    /// </summary>
    public new bool UseWaitCursor
    {
      get
      {
        return base.UseWaitCursor;
      }
      set
      {
        base.UseWaitCursor = value;
        if (this.ParentForm != null && this.ParentForm is AdministrationForm)
          (this.ParentForm as AdministrationForm).UseWaitCursor = value;
      }
    }
    /// <summary>
    /// True while a New or Edit is in progress, so the host can check for unsaved input.
    /// </summary>
    public bool IsEditing
    {
      get { return UCState != EditingMode.Normal; }
    }
    #endregion
  }
}
