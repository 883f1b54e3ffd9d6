using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CydeDor
{
    public partial class BoardUC
    {
        #region Events

        #region DataGridview Events

        #region MouseClick
        /// <summary>
        /// MouseClick Event for the dgvUserStatuses
        /// </summary>
        /// <param name="sender">Holds information about control that raised the event</param>
        /// <param name="e">Holds information about controls that which event is raised.(Mouse buttons and datagridview index)</param>
        private void dgvUserStatuses_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Closes the context menu strip
                if (this.cmsRow.IsAccessible)
                    this.cmsRow.Close();

                var isLeftClickMyStatus = false;

                // Current Scenario is right or left click
                // Click inside datagridview of course
                // Row and Cell Index shouldn't be -1
                // Row Index is greater than -1
                // Column Index is greater than -1
                if ((e.Button == System.Windows.Forms.MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0) || (e.Button == System.Windows.Forms.MouseButtons.Left && e.RowIndex >= 0 && e.ColumnIndex >= 0))
                {
                    // Sets the selected row index and selected column index
                    this.selectedRowIndex = e.RowIndex;
                    this.selectedColumnIndex = e.ColumnIndex;

                    // Sets the current cell as selected
                    dgvUserStatuses[e.ColumnIndex, e.RowIndex].Selected = true;

                    // Initializes the Selected User
                    this.selectedUser = dgvUserStatuses[e.ColumnIndex, e.RowIndex].Tag as CydeDor.UserInfo;

                    // Checks whether selected cell has the TagObject or not
                    if (this.selectedUser == null)
                        return;

                    // If the current scenario is left and column index is equals to my status column index
                    if (e.Button == MouseButtons.Left && dgvUserStatuses.Columns.Contains(this.GetStandardColumnText(GlobalLibrary.StandardColumns.RollCallDetailText)) && e.ColumnIndex == dgvUserStatuses.Columns[this.GetStandardColumnText(GlobalLibrary.StandardColumns.RollCallDetailText)].Index)
                        return;

                    if(e.Button ==MouseButtons.Left && EIOBoardData.DASettings.LeftClickActAs == GlobalLibrary.LeftMouseClickFunctions.ShowContextMenu)
                    {
                        if(TCView_SelectedView != (int)GlobalLibrary.CollectionsEIOBoard.EIOBoardTab.All || e.ColumnIndex != dgvUserStatuses.Columns["My"].Index)
                           this.cmsRow.Show(Control.MousePosition, ToolStripDropDownDirection.BelowRight);

                    }

                    EIOBoardData.DABoard.CheckSecurityObject(GlobalLibrary.SecurityObject.BoardAllowSetPresentStatusDialogBox);
                    if(e.Button == MouseButtons.Left && EIOBoardData.DASettings.LeftClickActAs == GlobalLibrary.LeftMouseClickFunctions.OpenSetStatusPanel)
                    {
                        if(EIOBoardData.CanChangeUserStatus(this.selectedUser) == true && dgvUserStatuses[e.ColumnIndex, e.RowIndex].Tag !=null)
                        {
                            if(TCView_SelectedView == (int)GlobalLibrary.CollectionsEIOBoard.EIOBoardTab.All)
                            {
                                if(e.ColumnIndex != dgvUserStatuses.Columns["My"].Index)
                                    isLeftClickMyStatus = true;
                            }
                            else
                            {
                                isLeftClickMyStatus = true;
                            }

                            if(EIOBoardData.IsLoggedIn() && isLeftClickMyStatus)
                            {
                                if(EIOBoardData.statusForm ==null || EIOBoardData.statusForm.IsDisposed)
                                {
                                    EIOBoardData.statusForm = new StatusForm();
                                    EIOBoardData.statusForm.Users.Add(this.selectedUser);
                                    EIOBoardData.statusForm.Show();
                                }
                                else
                                {
                                    EIOBoardData.statusForm.Activate();
                                    if(EIOBoardData.statusForm.WindowState == FormWindowState.Minimized)
                                    {
                                        HelperLibrary.User32.ShowWindow(EIOBoardData.statusForm.Handle, HelperLibrary.User32.ShowWindowFlags.SW_RESTORE);
                                    }
                                }
                            }
                        }

                    }
                }
                else
                {
                    this.selectedRowIndex = -1;
                    this.selectedColumnIndex = -1;
                }
            }
            catch (InvalidOperationException ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.PrintExceptionRec());
            }
            catch (Exception ex)
            {
                ex.Show("Workplace Error");
            }
        }
        #endregion

        #region DataGridView MouseDoubleClick
        /// <summary>
        /// MouseDoubleClick Event for the dgvUserStatuses
        /// </summary>
        /// <param name="sender">Holds information about control that raised the event</param>
        /// <param name="e">Holds information about controls that which event is raised.(Mouse buttons and datagridview index)</param>
        private void dgvUserStatuses_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Closes the context menu strip
                if (this.cmsRow.IsAccessible)
                    this.cmsRow.Close();

                var hasRollCallDetailText = false;

                // Sets the selected row index and selected column index
                this.selectedRowIndex = e.RowIndex;
                this.selectedColumnIndex = e.ColumnIndex;

                // Checks whether current scenario is click on header or outside of te user datagridview or not
                // ColumnIndex and RowIndex shouldn't be -1
                if (e.ColumnIndex == -1 || e.RowIndex == -1)
                    return;

                // Sets the current cell as selected
                this.dgvUserStatuses[e.ColumnIndex, e.RowIndex].Selected = true;

                // Initializes the Selected User
                this.selectedUser = dgvUserStatuses[e.ColumnIndex, e.RowIndex].Tag as CydeDor.UserInfo;


                // Checks whether selected cell has the TagObject or not
                if (this.selectedUser == null)
                    return;

                hasRollCallDetailText = EIOBoardData.DABoard.CheckSecurityObject(GlobalLibrary.SecurityObject.BoardAllowSetPresentStatusDialogBox);
                // If current scenario is dgvUserStatuses double click, user has set present dialog securityObject.
                // Selected column is my status column

                if (e.Button == MouseButtons.Left && hasRollCallDetailText && dgvUserStatuses.Columns.Contains(this.GetStandardColumnText(GlobalLibrary.StandardColumns.RollCallDetailText)) && e.ColumnIndex == dgvUserStatuses.Columns[this.GetStandardColumnText(GlobalLibrary.StandardColumns.RollCallDetailText)].Index)
                {
                    if (!string.IsNullOrWhiteSpace(this.selectedUser.RollCallDetailSys))
                    {

                        // Gets the all groups
                        if (this.filteredGroups == null)
                            this.LoadGroups();

                        // Gets the all locations
                        if (this.filteredLocations == null)
                            this.LoadLocations();

                        // Initializes the dialog with the Collections
                        var updateForm = new CydeDor.Forms.UpdatePresentStatus(this.filteredGroups, this.filteredLocations, this.selectedUser, this.selectedGroupForPresence, this.selectedLocationForPresence, isSyncChecked);

                        // Dialog is showed
                        updateForm.ShowDialog();

                        // Initializes the selectedGroupForPresence with the updateForm.SelectedGroupSys
                        this.selectedGroupForPresence = updateForm.SelectedGroupSys;

                        // Initializes the selectedLocationForPresence with the updateForm.SelectedLocationSys
                        this.selectedLocationForPresence = updateForm.SelectedLocationSys;

                        this.isSyncChecked = updateForm.IsSyncChecked;
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.PrintExceptionRec());
            }
            catch (Exception ex)
            {
                ex.Show("Workplace Error");
            }
        }
        #endregion

        #endregion

        #endregion

        #region Set UI
        /// <summary>
        /// Sets the board UI
        /// </summary>
        private void setBoardUI()
        {
            this.pnlHeader.ForeColor = this.pnlSearch.ForeColor = this.customerSearchUC.pnlBody.ForeColor = this.guestSearchUC.pnlBody.ForeColor = this.workListSearchUC.pnlBody.ForeColor = ebColors.DefaultForeColor;
            this.pnlHeader.BackColor = ebColors.HeaderBackColor;
            this.pnlSearch.BackColor = this.customerSearchUC.pnlBody.BackColor = this.guestSearchUC.pnlBody.BackColor = this.workListSearchUC.pnlBody.BackColor = ebColors.BodyBackColor;
            this.pnlFooter.BackColor = this.customerSearchUC.pnlFooter.BackColor = this.guestSearchUC.pnlFooter.BackColor = this.workListSearchUC.pnlFooter.BackColor = ebColors.FooterBackColor;
        }

        /// <summary>
        /// Sets the board font
        /// </summary>
        /// <param name="correctedFontSize">font size</param>
        private void setBoardFont(float correctedFontSize)
        {
            if (this.tcBoard.Font.Size != correctedFontSize)
            {
                tcView.Font = new Font(tcView.Font.Name, correctedFontSize, this.tcView.Font.Style);
                tcBoard.Font = lblPanelHeader.Font = this.tcView.Font;

                if (((int)correctedFontSize * 2) < 32)
                    tcView.ItemSize = new Size(tcView.ItemSize.Width, 32);
                else
                    tcView.ItemSize = new Size(tcView.ItemSize.Width, (int)correctedFontSize * 2);

                tcBoard.ItemSize = tcView.ItemSize;
            }
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
