/*
 * Loads an organization's color palette and its work item statuses on a background worker, then
 * fills the grid with each status name and a cell painted in its color. Selecting a row shows that
 * status's color in the color panel. Edit unlocks the panel, the color button picks a new palette
 * entry, and Update saves the color code and reloads. UCState, the two DataTables and
 * loadStatusesAgain are shared by every handler: RefreshButtonState turns UCState into the
 * enabled, visible and captioned state of each control, and the flag folds reload requests that
 * arrive during a load into one more run.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using CydeDor.DataAccess;
using CydeDor.Properties;
using CydeDor.UserControls.Administration;
using HelperLibrary;

namespace CydeDor.Forms.Administration.AdministrationUC
{
    public partial class WorkItemStatusManagementUC : UserControl, IAdministrationTab
    {
        /// <summary>
        /// Set when a reload is asked for while the worker is busy; DoWork's loop and the
        /// completion handler both test it, so several requests end up as reruns rather than being
        /// lost.
        /// </summary>
        private bool loadStatusesAgain;
        private EditingMode UCState;
        private DataRow selectedRow;
        /// <summary>
        /// Index into dtStatuses, taken from the grid row's Tag, which is set to the row's position
        /// in dtStatuses when the grid is filled.
        /// </summary>
        private int selectedRowIndex;
        private DataTable dtStatuses;
        /// <summary>
        /// -1 means no organization has been chosen yet; the setter and Load handler both treat it
        /// as "nothing to load".
        /// </summary>
        private int organizationSys = -1;
        /// <summary>
        /// ColorSys of the palette entry shown in panelStatusColor; UpdateWorkItem saves the
        /// panel's color rather than this number.
        /// </summary>
        private int _selectedColorSys;

        /// <summary>
        /// Palette rows with ColorSys, ColorName and ColorCode, the code being hex digits without a
        /// leading '#'.
        /// </summary>
        private DataTable dtStatusColor;
        /// <summary>
        /// WorkItemStatusTypeSys of the last updated status, used to select that row again after
        /// the reload.
        /// </summary>
        private string lastSelectedSys;

        public WorkItemStatusManagementUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A value of -1, or the current value, is ignored. Loading starts at once only if the
        /// control is visible or an organization was already set; a first value set while hidden is
        /// just stored, e.g. 5 assigned before the control shows, after which the Load handler
        /// starts the load because 5 is not -1.
        /// </summary>
        public int OrganizationSys
        {
            get { return organizationSys; }
            set
            {
                if (value == -1 || value == organizationSys)
                    return; 
                if (this.Visible || organizationSys != -1)
                {
                    organizationSys = value;
                    InitiateData();
                }
                else
                    organizationSys = value;
            }
        }

        /// <summary>
        /// Starts the worker, or flags a rerun if it is already running. The switch to Normal
        /// happens in both cases, so an edit in progress is dropped without saving.
        /// </summary>
        private void InitiateData()
        {
            if (backgroundWorkerLoadWorkItemColors.IsBusy)
            {
                loadStatusesAgain = true;
            }
            else
            {
                backgroundWorkerLoadWorkItemColors.RunWorkerAsync();
                UseWaitCursor = true;
            }            
            UCState = EditingMode.Normal;
            RefreshButtonState();
        }

        public bool IsEditing
        {
            get { return UCState != EditingMode.Normal; }
        }

        /// <summary>
        /// For a real ColorSys, the panel takes the matching palette color ("#" plus ColorCode); if
        /// no row matches, the number is stored but the panel keeps its previous color. For -1 the
        /// panel turns white and, if a palette row is named "White", that row's color and ColorSys
        /// are used; otherwise _selectedColorSys keeps its old value.
        /// </summary>
        private int SelectedColorSys
        {
            get { return _selectedColorSys; }
            set
            {
                try
                {
                    if (value != -1)
                    {
                        _selectedColorSys = value;
                        if (dtStatusColor != null)
                        {
                            for (int i = 0; i < dtStatusColor.Rows.Count; i++)
                            {
                                if (value.ToString() == dtStatusColor.Rows[i]["ColorSys"].ToString())
                                {
                                    panelStatusColor.BackColor = ColorTranslator.FromHtml("#" + dtStatusColor.Rows[i]["ColorCode"].ToString());
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        panelStatusColor.BackColor = Color.White;
                        if (dtStatusColor != null)
                        {
                            for (int i = 0; i < dtStatusColor.Rows.Count; i++)
                            {
                                if ("White" == dtStatusColor.Rows[i]["ColorName"].ToString())
                                {
                                    panelStatusColor.BackColor = ColorTranslator.FromHtml("#" + dtStatusColor.Rows[i]["ColorCode"].ToString());
                                    _selectedColorSys = int.Parse(dtStatusColor.Rows[i]["ColorSys"].ToString());
                                    break;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A bad ColorCode makes FromHtml throw, and that error is reported here rather
                    // than passed to the caller.
                    AdvMessageBoxExt.Show(ex);
                }
            }
        }

        /// <summary>
        /// Called after every state change and selection change, so it must cope with no selected
        /// row, e.g. while the grid is being cleared and refilled.
        /// </summary>
        private void RefreshButtonState()
        {
            try
            {
                switch (UCState)
                {
                    case EditingMode.Normal:
                        // Rows without a Tag have not been filled from dtStatuses yet and are
                        // treated as no selection.
                        if (dataGridViewStatuses.SelectedRows.Count > 0 && dataGridViewStatuses.SelectedRows[0].Tag != null)
                        {
                            selectedRowIndex = (int)dataGridViewStatuses.SelectedRows[0].Tag;
                            selectedRow = dtStatuses.Rows[selectedRowIndex];
                            int colorSys = -1;
                            try
                            {
                                // A missing or non-numeric ColorSys leaves -1, so the panel falls
                                // back to white.
                                colorSys = int.Parse(selectedRow["ColorSys"].ToString());
                            }
                            catch (Exception ex)
                            {
                                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                            }
                            SelectedColorSys = colorSys;
                            colorSys = -1;
                            try
                            {
                                if (selectedRow["CounterColorSys"] != null && !(selectedRow["CounterColorSys"] is DBNull))
                                {
                                    colorSys = int.Parse(selectedRow["CounterColorSys"].ToString());
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                            }

                            buttonEdit.Enabled = true;
                        }
                        else
                        {
                            buttonEdit.Enabled = false;
                            buttonDelete.Enabled = false;
                            selectedRow = null;
                            SelectedColorSys = -1;
                        }
                        dataGridViewStatuses.Enabled = true;
                        buttonEdit.Text = "&Edit";
                        buttonEdit.Image = ResourcesEx.Status16;
                        buttonDelete.Visible = false;
                        panelStatusData.Enabled = false;
                        break;
                    // The grid is disabled so the selection, and with it selectedRow, cannot
                    // change while an edit is open.
                    case EditingMode.Edit:
                        panelStatusData.Enabled = true;
                        dataGridViewStatuses.Enabled = false;
                        buttonDelete.Enabled = true;
                        buttonEdit.Enabled = true;
                        buttonDelete.Text = "    &Cancel";
                        buttonDelete.Image = ResourcesEx.Close16;
                        buttonDelete.Visible = true;
                        buttonEdit.Text = "&Update";
                        buttonEdit.Image = ResourcesEx.Status16;
                        break;
                    case EditingMode.New:
                        ClearData();
                        panelStatusData.Enabled = true;
                        dataGridViewStatuses.Enabled = false;
                        buttonDelete.Enabled = true;
                        buttonEdit.Enabled = false;
                        buttonDelete.Text = "    &Cancel";
                        buttonDelete.Image = ResourcesEx.Close16;
                        buttonEdit.Text = "&Edit";
                        buttonEdit.Image = ResourcesEx.Status16;
                        break;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        
        private void ClearData()
        { 
            SelectedColorSys = -1;
        }

        /// <summary>
        /// Runs on the worker thread and only fills the DataTables; the grid is filled in
        /// RunWorkerCompleted on the UI thread. Nothing loads unless the user is logged in or the
        /// session status is ConnectionLost.
        /// </summary>
        private void backgroundWorkerLoadWorkItemColors_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
                return; 
            // Setting the flag first makes the loop run at least once; a request arriving mid-load
            // sets it again and causes one more pass.
            loadStatusesAgain = true;
            while (loadStatusesAgain)
            {
                loadStatusesAgain = false;

                DataSet ds = EIOBoardData.DABoard.GetStatusColors(OrganizationSys);
                if (ds != null && ds.Tables.Count > 0)
                    dtStatusColor = ds.Tables[0];
                else
                    dtStatusColor = new DataTable(); 
                
                // If no status table comes back, dtStatuses keeps the previous load's table,
                // whereas dtStatusColor always gets a table, empty if need be.
                ds = EIOBoardData.DABoard.GetWorkItemStatusColors(OrganizationSys);
                if (ds != null && ds.Tables.Count > 0)
                    dtStatuses = ds.Tables[0];
            }
        }

        /// <summary>
        /// The handler may run off the UI thread, so it re-calls itself through Invoke before
        /// touching controls.
        /// </summary>
        private void backgroundWorkerLoadWorkItemColors_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (IsDisposed)
                return;
            if (this.InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    backgroundWorkerLoadWorkItemColors_RunWorkerCompleted(sender, e);
                }));
                return;
            }
            // A request that arrived after the last loop check starts one more load.
            if (loadStatusesAgain)
            {
                loadStatusesAgain = false;
                backgroundWorkerLoadWorkItemColors.RunWorkerAsync();
                return;
            }
            UseWaitCursor = false;
            if (e.Error != null)
            {
                AdvMessageBoxExt.Show(e.Error);
                return;
            }
            try
            {
                dataGridViewStatuses.Rows.Clear();
                if (dtStatuses == null || dtStatuses.Rows.Count == 0)
                    return; 
                // Adds that many blank rows at once; each is filled by index, and its Tag records
                // its dtStatuses position for RefreshButtonState.
                dataGridViewStatuses.Rows.Add(dtStatuses.Rows.Count);
                for (int i = 0; i < dtStatuses.Rows.Count; i++)
                {                    
                    dataGridViewStatuses.Rows[i].Cells["StatusName"].Value = dtStatuses.Rows[i]["WorkItemStatusTypeName"];
                    dataGridViewStatuses.Rows[i].Tag = i;
                    for (int j = 0; j < dtStatusColor.Rows.Count; j++)
                    {
                        if (dtStatusColor.Rows[j]["ColorSys"].ToString() == dtStatuses.Rows[i]["ColorSys"].ToString())
                        {
                            // The selection colors match the cell's own colors so the color cell
                            // looks the same whether or not its row is selected.
                            DataGridViewCellStyle style = new DataGridViewCellStyle();
                            style.BackColor = ColorTranslator.FromHtml("#" + dtStatusColor.Rows[j]["ColorCode"].ToString());
                            style.SelectionBackColor = style.BackColor;
                            dataGridViewStatuses.Rows[i].Cells["StatusColor"].Style = style;

                            style = new DataGridViewCellStyle();
                            style.SelectionBackColor = ColorTranslator.FromHtml("#" + dtStatusColor.Rows[j]["ColorCode"].ToString());
                            // Both colors are opaque, so the signed ARGB comparison orders them by
                            // red, then green, then blue; e.g. dark red 800000 has red 128, below
                            // DarkGray's 169, and gets inverted text, while FF0000 gets blue.
                            style.SelectionForeColor = style.SelectionBackColor.ToArgb() < Color.DarkGray.ToArgb() ? ExtendedGraphics.InvertColor(style.SelectionBackColor) : Color.Blue;
                            // Stops before the last column, so the color column keeps the style
                            // set above; with the two columns here only the name cell gets this
                            // style.
                            for (int k = 0; k < dataGridViewStatuses.Columns.Count - 1; k++)
                                dataGridViewStatuses[k, i].Style = style;
                            break;
                        }
                    }
                    if (lastSelectedSys != null && dtStatuses.Rows[i]["WorkItemStatusTypeSys"].ToString() == lastSelectedSys)
                    {
                        dataGridViewStatuses.Rows[i].Selected = true;
                    }
                }
                if (dataGridViewStatuses.Rows.Count > 0 && dataGridViewStatuses.SelectedRows.Count > 0)
                {
                    // Deselecting and reselecting the same row raises SelectionChanged again; the
                    // row is also scrolled into view.
                    int index = dataGridViewStatuses.SelectedRows[0].Index;
                    dataGridViewStatuses.Rows[index].Selected = false;
                    dataGridViewStatuses.Rows[index].Selected = true;
                    dataGridViewStatuses.FirstDisplayedScrollingRowIndex = index;
                }
                else if (dataGridViewStatuses.Rows.Count > 0)
                {
                    dataGridViewStatuses.Rows[0].Selected = false;
                    dataGridViewStatuses.Rows[0].Selected = true;
                }
                RefreshButtonState();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Skipped in the designer and when settings are missing; otherwise it loads only if an
        /// organization was set while the control was hidden.
        /// </summary>
        private void WorkItemStatusManagementUC_Load(object sender, EventArgs e)
        {
            if (DesignMode || EIOBoardData.DASettings == null)
                return;
            if (OrganizationSys != -1)
                InitiateData();
        }

        private void dataGridViewStatuses_SelectionChanged(object sender, EventArgs e)
        {
            RefreshButtonState();
        }

        /// <summary>
        /// Must run while selectedRow is the row being edited, because the grid is disabled during
        /// Edit. ColorCode is built by the reverse of how it is read, e.g. a panel color from
        /// "#1E90FF" gives "1E90FF".
        /// </summary>
        private void UpdateWorkItem()
        {
            ArrayList<HelperLibrary.Item> list = new ArrayList<HelperLibrary.Item>();
            list.Add(new HelperLibrary.Item("WorkItemStatusTypeSys", selectedRow["WorkItemStatusTypeSys"]));
            lastSelectedSys = selectedRow["WorkItemStatusTypeSys"].ToString();

            list.Add(new HelperLibrary.Item("OrganizationSys", OrganizationSys));
            list.Add(new HelperLibrary.Item("ColorCode", ColorTranslator.ToHtml(panelStatusColor.BackColor).Replace("#", "")));

            EIOBoardData.DABoard.UpdateWorkItemStatusColor(list);
            
            // Lets other views tied to the shared DAWorkItemStatus object know that status data
            // has changed.
            if (DAWorkItemStatus.CurrentObject != null)
                DAWorkItemStatus.CurrentObject.InvokeDataChanged();
        }

        /// <summary>
        /// Clicks are ignored during a load because dtStatuses and the grid are being replaced. The
        /// first click opens an edit; the second saves and reloads.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (backgroundWorkerLoadWorkItemColors.IsBusy)
                    return;
                if (UCState == EditingMode.Normal)
                    UCState = EditingMode.Edit;
                else
                {
                    UpdateWorkItem();
                    UCState = EditingMode.Normal;
                    // Starting the worker directly is possible because IsBusy was checked above;
                    // RefreshButtonState runs when the reload completes.
                    backgroundWorkerLoadWorkItemColors.RunWorkerAsync();
                    UseWaitCursor = true;
                    return;
                }
                RefreshButtonState();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void buttonChangeColor_Click(object sender, EventArgs e)
        {
            try
            {
                // A -1 result from the picker leaves the current color unchanged.
                var newColorSys = SelectStatusColorForm.ShowForm(dtStatusColor, SelectedColorSys);
                if (newColorSys != -1)
                    SelectedColorSys = newColorSys;
            }
            catch (Exception ex)
            {

                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Leaves Edit without saving; RefreshButtonState then reads the selected row's stored
        /// ColorSys again, so the panel shows the saved color.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (backgroundWorkerLoadWorkItemColors.IsBusy)
                    return;
                UCState = EditingMode.Normal;
                RefreshButtonState();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
    }
}
