/*
 * Handles grid, menu, button and key events for a settings editor that shows one setting per row,
 * with a description column, the editable value and read-only reference columns (organization
 * value, My Settings, Defaults). IsRowEnabled decides whether a setting may be edited, based on
 * the live values of the settings it depends on or on company-wide flags. IsCellEnabled adds
 * column checks, and both drive the cell colouring in RowCellStyle and the editor blocking in
 * ShowingEditor. Double-clicks, row menu "Deploy" items and the apply-all buttons copy a reference
 * value into a setting through SetSettingItemValue, mostly after ValidateSettingValueBeforeCopy.
 * Save and Cancel call SaveSettings and LoadSettings, and most handlers show any exception through
 * AdvMessageBoxExt.Show instead of letting it escape.
 */
#region using

using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using GlobalLibrary;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#endregion
namespace CydeDor
{
    public partial class OrgUserSettingsUC : UserControl, UserControls.Administration.IAdministrationTab
    {
        #region Methods
        /// <summary>
        /// Colours each cell's background to show whether it can be edited. In the focused row, the
        /// focused cell turns LightGray when IsCellEnabled rejects it, and the other cells of a
        /// disabled setting turn Gray. An enabled focused row keeps its default look. Other rows
        /// use the column's ReadOnly flag first and then IsCellEnabled. This runs for every painted
        /// cell, so any work added here repeats on each redraw.
        /// </summary>
        private void gridViewSettings_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            try
            {
                
                // This local shadows the class-level selectedItem field, so colouring uses the row
                // being painted and not the current selection. GetRow gives null for rows that are
                // not setting items.
                RepositorySettingItem selectedItem = gridViewSettings.GetRow(e.RowHandle) as RepositorySettingItem;
                if (e.RowHandle == gridViewSettings.FocusedRowHandle)
                {
                    // The description column is checked first so it stays transparent even when
                    // the setting is disabled or the focused column is not editable.
                    if (e.Column == this.gridColumnDescription)
                    {
                      
                        // This matches the colour used for description cells in unfocused rows, so
                        // the description column never takes the focus highlight.
                        e.Appearance.BackColor = Color.Transparent;
                    }
                    else if (e.Column == gridViewSettings.FocusedColumn && !IsCellEnabled(selectedItem, gridViewSettings.FocusedColumn))
                    {
                        // Only the single focused cell gets LightGray. On a disabled row,
                        // IsCellEnabled is also false, so the focused column is LightGray while
                        // the rest of that row is Gray.
                        e.Appearance.BackColor = Color.LightGray;
                    }
                    else if (!IsRowEnabled(selectedItem))
                    {
                        // The else-if order matters: the focused cell's check runs first, so Gray
                        // applies only to the row's other columns.
                        e.Appearance.BackColor = Color.Gray;
                    }
                }
                else //Row is not focused
                {
                    //NOTE: Theory of this code is this: if a column is not read only, it is currently editable due to the setting it relates to. If it is read only, it is not editable due to
                    //the current settings.
                    if (e.Column == this.gridColumnDescription)
                    {
                        //Set this to be the same as the panel background
                        e.Appearance.BackColor = Color.Transparent;
                    }
                    else if (e.Column.ReadOnly)
                    {
                        // Read-only columns are grey whatever the setting is, without calling
                        // IsCellEnabled.
                        e.Appearance.BackColor = Color.LightGray;
                    }
                    else
                    {
                        // An editable column still greys out when the setting is disabled by
                        // IsRowEnabled or the column has AllowEdit switched off.
                        e.Appearance.BackColor = IsCellEnabled(selectedItem, e.Column) ? Color.Transparent : Color.LightGray;
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// Stops the in-place editor from opening on cells that IsCellEnabled rejects, so what can
        /// be edited matches the grey colouring. The check uses the class-level selectedItem field
        /// and the focused column. When that field is null the editor is allowed.
        /// </summary>
        private void gridViewSettings_ShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                if (selectedItem != null)
                {
                    e.Cancel = !IsCellEnabled(selectedItem,gridViewSettings.FocusedColumn);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// Returns false when the whole setting is disabled, the column is ReadOnly, or the
        /// column's AllowEdit is off, and true otherwise. It is protected virtual, so an override
        /// in a derived control changes both cell colouring and editor blocking.
        /// </summary>
        protected virtual Boolean IsCellEnabled(RepositorySettingItem itm, GridColumn col)
        {
            //If column/whole setting not allowed to be edited
            if (!IsRowEnabled(itm))
                return false;

            // Even on an enabled setting, reference columns marked ReadOnly or not allowing edit
            // never accept input.
            if (col.ReadOnly || !col.OptionsColumn.AllowEdit)
                return false;
            return true;
        }
        /// <summary>
        /// Works out whether a setting's row is editable. In any mode other than User, every
        /// setting is enabled. In User mode a locked setting is disabled. Dependent setting types
        /// then take their state from the current grid values of the settings that control them,
        /// read through GetSettingItemValue, or from DACompanySettings. Any type not listed is
        /// enabled. Because values are read live on every call, changing a controlling setting
        /// changes its dependents at the next repaint or editor open.
        /// </summary>
        protected virtual Boolean IsRowEnabled(RepositorySettingItem itm)
        {
            if (Mode == OrgUserSettingsMode.User)
            {
                // Locked wins before any dependency rule, so a locked setting stays disabled even
                // when its controlling settings would enable it.
                if (itm.Locked)
                    return false;
                else
                {
                    // View and orientation stay editable unless tile view, tile flow and the
                    // selector's visible flag are all on. Example: TileView=true,
                    // EnableTileFlow=true, Visible=false gives true. All three true gives false.
                    if (itm.SettingType == SettingTypes.EmployeeSelectorView || itm.SettingType == SettingTypes.EmployeeSelectorOrientation)
                    {
                        return !GetSettingItemValue<bool>(SettingTypes.EmployeeSelectorTileView) || !GetSettingItemValue<bool>(SettingTypes.EmployeeSelectorEnableTileFlow) || !GetSettingItemValue<bool>(SettingTypes.EmployeeSelectorVisible);
                    }
                    // Tile flow and the visible flag depend only on tile view being on.
                    if (itm.SettingType == SettingTypes.EmployeeSelectorEnableTileFlow || itm.SettingType == SettingTypes.EmployeeSelectorVisible)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.EmployeeSelectorTileView);
                    }

                    // Increment and break-is-paid follow the RoundReturnTime value shown in this
                    // grid.
                    if (itm.SettingType == SettingTypes.RoundReturnTimeIncrement || itm.SettingType == SettingTypes.RoundReturnTimeBreakIsPaid)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.RoundReturnTime);
                    }
                    // The override follows the company-wide RoundReturnTime in DACompanySettings,
                    // not the grid's value, so editing RoundReturnTime here does not change this
                    // row until company settings change.
                    if (itm.SettingType == SettingTypes.RoundReturnTimeOverride)
                    {
                        return DACompanySettings.Settings.RoundReturnTime;
                    }

                    // Every time-zone and percent-change setting for chime, status change, remark,
                    // quick shift and note is disabled while company chat is disabled.
                    if (itm.SettingType == SettingTypes.ChimeTimeZone || itm.SettingType == SettingTypes.ChimeTimeZonePercentChange || itm.SettingType == SettingTypes.StatusChangeTimeZone
                        || itm.SettingType == SettingTypes.StatusChangeTimeZonePercentChange || itm.SettingType == SettingTypes.RemarkTimeZone || itm.SettingType == SettingTypes.RemarkTimeZonePercentChange
                        || itm.SettingType == SettingTypes.QuickShiftTimeZone || itm.SettingType == SettingTypes.QuickShiftTimeZonePercentChange
                        || itm.SettingType == SettingTypes.NoteTimeZone || itm.SettingType == SettingTypes.NoteTimeZonePercentChange)
                    {
                        return !DACompanySettings.Settings.ChatDisabled;
                    }

                    // The four server URLs are editable only when the synchronization interface
                    // chosen in the grid is TAPI_Server.
                    if (itm.SettingType == SettingTypes.K2ServerUrl || itm.SettingType == SettingTypes.MitelServerUrl 
                        || itm.SettingType == SettingTypes.ShoreTelServerUrl || itm.SettingType == SettingTypes.AvayaServerUrl)
                    {
                        return GetSettingItemValue<SynchronizationInterface>(SettingTypes.SynchronizationInterface) == SynchronizationInterface.TAPI_Server;
                    }

                    // This and the next check use the same company flag: both upgrade settings are
                    // disabled when only required upgrades are prompted.
                    if (itm.SettingType == SettingTypes.UpgradeCheckIntervalMinutes)
                    {
                        return !DACompanySettings.Settings.OnlyPromptForRequiredUpgrade;
                    }
                    if (itm.SettingType == SettingTypes.RequiredUpgradeMessageIntervalAMPM)
                    {
                        return !DACompanySettings.Settings.OnlyPromptForRequiredUpgrade;
                    }

                    // Tablet buttons and regular time clock buttons are gated by separate
                    // show-extra-buttons flags.
                    if (itm.SettingType == SettingTypes.TabletTimeClockButton1 || itm.SettingType == SettingTypes.TabletTimeClockButton2)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.TabletTimeClockShowExtraButtons);
                    }
                    if (itm.SettingType == SettingTypes.TimeClockButton1Visible || itm.SettingType == SettingTypes.TimeClockButton2Visible)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.TimeClockShowExtraButtons);
                    }

                    // The four copy and download permissions need the default allow-synchronize
                    // flag.
                    if (itm.SettingType == SettingTypes.EmployeeSelectorAllowCopyLocalToCentreal
                        || itm.SettingType == SettingTypes.EmployeeSelectorAllowDwnldLocalToCentreal
                        || itm.SettingType == SettingTypes.EmployeeSelectorAllowCopyCentreToLocal
                        || itm.SettingType == SettingTypes.EmployeeSelectorAllowDwnldCentreToLocal)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.EmployeeSelectorDefaultAllowSynchronize);
                    }
                    // The back colour is editable only when the header is coloured by back colour.
                    if (itm.SettingType == SettingTypes.DayScheduleBackColor)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.DayScheduleColorHeaderByBackColor);
                    }
                    // Two levels must be on. Example: synchronize allowed true but download
                    // centre-to-local false gives false.
                    if (itm.SettingType == SettingTypes.EmployeeSelectorDwnldCentreToLocalOverwrite || itm.SettingType == SettingTypes.EmployeeSelectorDwnldCentreToLocalPrompt)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.EmployeeSelectorDefaultAllowSynchronize) && GetSettingItemValue<bool>(SettingTypes.EmployeeSelectorAllowDwnldCentreToLocal);
                    }

                    // Status, guest-arrival and note email settings follow the same two-level
                    // pattern. First-level recipients need SendEmail. SendToAll and
                    // IndicatedPersonnelOnly also need SendToPrimaryAssociatedUser.
                    if (itm.SettingType == SettingTypes.EmailStatusActionsSendToPersonalEmailAddress || itm.SettingType == SettingTypes.EmailStatusActionsSendToPrimaryAssociatedUser)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.EmailStatusActionsSendEmail);
                    }
                    if (itm.SettingType == SettingTypes.EmailStatusActionsSendToAll || itm.SettingType == SettingTypes.EmailStatusActionsSendToIndicatedPersonnelOnly)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.EmailStatusActionsSendEmail) && GetSettingItemValue<bool>(SettingTypes.EmailStatusActionsSendToPrimaryAssociatedUser);
                    }
                    if (itm.SettingType == SettingTypes.EmailGuestArrivalActionsSendToPersonalEmailAddress || itm.SettingType == SettingTypes.EmailGuestArrivalActionsSendToPrimaryAssociatedUser)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.EmailGuestArrivalActionsSendEmail);
                    }
                    if (itm.SettingType == SettingTypes.EmailGuestArrivalActionsSendToAll || itm.SettingType == SettingTypes.EmailGuestArrivalActionsSendToIndicatedPersonnelOnly)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.EmailGuestArrivalActionsSendEmail) && GetSettingItemValue<bool>(SettingTypes.EmailGuestArrivalActionsSendToPrimaryAssociatedUser);
                    }
                    // For notes, including the note text and sending to schedule personnel are
                    // first-level options that need only SendEmail.
                    if (itm.SettingType == SettingTypes.EmailNotesActionsSendToPersonalEmailAddress || itm.SettingType == SettingTypes.EmailNotesActionsSendToSchedulePersonnel
                        || itm.SettingType == SettingTypes.EmailNotesActionsIncludeNoteText || itm.SettingType == SettingTypes.EmailNotesActionsSendToPrimaryAssociatedUser)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.EmailNotesActionsSendEmail);
                    }
                    if (itm.SettingType == SettingTypes.EmailNotesActionsSendToAll || itm.SettingType == SettingTypes.EmailNotesActionsSendToIndicatedPersonnelOnly)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.EmailNotesActionsSendEmail) && GetSettingItemValue<bool>(SettingTypes.EmailNotesActionsSendToPrimaryAssociatedUser);
                    }

                    // Each of the four colour settings is editable only when its own button's
                    // format type is CustomColors.
                    if (itm.SettingType == SettingTypes.TabletTimeClockButton1Colors)
                    {
                        return GetSettingItemValue<ButtonFormatTypes>(SettingTypes.TabletTimeClockButton1FormatType) == ButtonFormatTypes.CustomColors;
                    }
                    if (itm.SettingType == SettingTypes.TabletTimeClockButton2Colors)
                    {
                        return GetSettingItemValue<ButtonFormatTypes>(SettingTypes.TabletTimeClockButton2FormatType) == ButtonFormatTypes.CustomColors;
                    }
                    if (itm.SettingType == SettingTypes.TimeClockButton1Colors)
                    {
                        return GetSettingItemValue<ButtonFormatTypes>(SettingTypes.TimeClockButton1FormatType) == ButtonFormatTypes.CustomColors;
                    }
                    if (itm.SettingType == SettingTypes.TimeClockButton2Colors)
                    {
                        return GetSettingItemValue<ButtonFormatTypes>(SettingTypes.TimeClockButton2FormatType) == ButtonFormatTypes.CustomColors;
                    }

                    // This is the first step of an authentication chain in which each level
                    // repeats every condition above it. TAPI_Server enables authentication.
                    // Authentication enables the caption and callback. The callback enables
                    // timeout and action. Action enables the K2 caption. Adding a level means
                    // copying the whole chain.
                    if (itm.SettingType == SettingTypes.SynchUseAuthentication)
                    {
                        return GetSettingItemValue<SynchronizationInterface>(SettingTypes.SynchronizationInterface) == SynchronizationInterface.TAPI_Server;
                    }
                    if (itm.SettingType == SettingTypes.SynchFieldCaption || itm.SettingType == SettingTypes.SynchUseAuthenticationCallback)
                    {
                        return GetSettingItemValue<SynchronizationInterface>(SettingTypes.SynchronizationInterface) == SynchronizationInterface.TAPI_Server && GetSettingItemValue<bool>(SettingTypes.SynchUseAuthentication);
                    }
                    if (itm.SettingType == SettingTypes.SessionTimeout || itm.SettingType == SettingTypes.SessionTimeoutAction)
                    {
                        return GetSettingItemValue<SynchronizationInterface>(SettingTypes.SynchronizationInterface) == SynchronizationInterface.TAPI_Server && GetSettingItemValue<bool>(SettingTypes.SynchUseAuthentication) && GetSettingItemValue<bool>(SettingTypes.SynchUseAuthenticationCallback);
                    }
                    if (itm.SettingType == SettingTypes.SynchK2Caption)
                    {
                        return GetSettingItemValue<SynchronizationInterface>(SettingTypes.SynchronizationInterface) == SynchronizationInterface.TAPI_Server && GetSettingItemValue<bool>(SettingTypes.SynchUseAuthentication) && GetSettingItemValue<bool>(SettingTypes.SynchUseAuthenticationCallback) && GetSettingItemValue<bool>(SettingTypes.SessionTimeoutAction);
                    }

                    // Both schedule cut-off settings depend on deploying data before the schedule
                    // closes.
                    if (itm.SettingType == SettingTypes.EmployeeSelectorDoNotSendSchedulePriorTo || itm.SettingType == SettingTypes.EmployeeSelectorDoNotSendSchedulePriorToVal)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.EmployeeSelectorDeployDataPriorToScheduleClose);
                    }

                    // Report-on-PDA settings repeat one pattern for general, task, location and
                    // department/team. The download filename and copy flag need the ViewFull flag.
                    // The copy filename also needs the copy flag.
                    if (itm.SettingType == SettingTypes.DisplayReportOnPDAViewFullDwnldFilename || itm.SettingType == SettingTypes.DisplayReportOnPDAViewFullCopy)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.DisplayReportOnPDAViewFull);
                    }
                    if (itm.SettingType == SettingTypes.DisplayReportOnPDAViewFullCopyFilename)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.DisplayReportOnPDAViewFull) && GetSettingItemValue<bool>(SettingTypes.DisplayReportOnPDAViewFullCopy);
                    }
                    if (itm.SettingType == SettingTypes.DisplayReportOnPDAViewFullDwnldTaskFilename || itm.SettingType == SettingTypes.DisplayReportOnPDAViewFullCopyTask)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.DisplayReportOnPDAViewFullTask);
                    }
                    if (itm.SettingType == SettingTypes.DisplayReportOnPDAViewFullCopyTaskFilename)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.DisplayReportOnPDAViewFullTask) && GetSettingItemValue<bool>(SettingTypes.DisplayReportOnPDAViewFullCopyTask);
                    }
                    if (itm.SettingType == SettingTypes.DisplayReportOnPDAViewFullDwnldLocationFilename || itm.SettingType == SettingTypes.DisplayReportOnPDAViewFullCopyLocation)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.DisplayReportOnPDAViewFullLocation);
                    }
                    if (itm.SettingType == SettingTypes.DisplayReportOnPDAViewFullCopyLocationFilename)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.DisplayReportOnPDAViewFullLocation) && GetSettingItemValue<bool>(SettingTypes.DisplayReportOnPDAViewFullCopyLocation);
                    }
                    if (itm.SettingType == SettingTypes.DisplayReportOnPDAViewFullDwnldDepartmentTeamFilename || itm.SettingType == SettingTypes.DisplayReportOnPDAViewFullCopyDepartmentTeam)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.DisplayReportOnPDAViewFullDepartmentTeam);
                    }
                    if (itm.SettingType == SettingTypes.DisplayReportOnPDAViewFullCopyDepartmentTeamFilename)
                    {
                        return GetSettingItemValue<bool>(SettingTypes.DisplayReportOnPDAViewFullDepartmentTeam) && GetSettingItemValue<bool>(SettingTypes.DisplayReportOnPDAViewFullCopyDepartmentTeam);
                    }
                }
            }
            // Reached in non-User modes and for every User-mode setting type not matched above.
            return true;
        }

        /// <summary>
        /// Also reached from OrgUserSettingsUC_KeyUp for Ctrl+S.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                SaveSettings();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Discards unsaved edits by reloading through LoadSettings. Escape in
        /// OrgUserSettingsUC_KeyUp also lands here.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                LoadSettings();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// A left double-click on a reference column copies that cell's value into the row's
        /// setting. In Organization mode the sources are My Settings and Defaults. In User mode
        /// they are the organization value and Defaults. Single clicks, other buttons, rows that
        /// are not settings and disabled settings are ignored.
        /// </summary>
        private void gridViewSettings_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            try
            {
                // A local taken from the clicked row, not the selectedItem field, so the copy
                // targets the row actually clicked.
                RepositorySettingItem selectedItem = gridViewSettings.GetRow(e.RowHandle) as RepositorySettingItem;
                if (e.Button == MouseButtons.Left && e.Clicks > 1 && selectedItem != null && IsRowEnabled(selectedItem))
                {
                    // A value that points to a basic-data record no longer in the loaded lists is
                    // silently not copied.
                    if (!ValidateSettingValueBeforeCopy(selectedItem, e.CellValue))
                        return;

                    if (Mode == OrgUserSettingsMode.Organization)
                    {
                        if (e.Column == this.gridColumnMySettings || e.Column == this.gridColumnEIOBoardDefaults)
                            SetSettingItemValue(selectedItem.SettingType, e.CellValue);
                    }
                    else
                    {
                        if (e.Column == this.gridColumnOrganizationUserSettingValue || e.Column == this.gridColumnEIOBoardDefaults)
                               SetSettingItemValue(selectedItem.SettingType, e.CellValue);
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Returns false only when the value is a positive Sys id of a lookup type and the matching
        /// loaded list has no entry with that Sys. Null values, ids of zero or less, non-lookup
        /// types and lists that are null all pass. Example: a BDLocation value 42 with
        /// bdLocationList holding Sys 5 and 7 gives false, while 0 gives true.
        /// </summary>
        private Boolean ValidateSettingValueBeforeCopy(RepositorySettingItem repItem, Object value)
        {
            Int32 sys = 0;
            Boolean foundSys = false;
            if (value != null)
            {
                // The three status value types all check against bdStatusList.
                if (repItem.SettingValueType == SettingValueTypes.BDStatus || repItem.SettingValueType == SettingValueTypes.BDStatusNoAutoClockOut || repItem.SettingValueType == SettingValueTypes.BDStatusOnlyPrimaryAssociatedUserDefault)
                {
                    // Convert.ToInt32 throws for a value that is not numeric. The exception
                    // reaches the caller's catch and is shown, and nothing is copied.
                    sys = Convert.ToInt32(value);
                    // A null list skips the check, so values pass unchecked before the status list
                    // is loaded.
                    if (sys > 0 && bdStatusList != null)
                    {
                        foreach (BDStatus status in bdStatusList)
                        {
                            if (status.Sys == sys)
                            {
                                foundSys = true;
                                break;
                            }
                        }
                        if (!foundSys)
                            return false;
                    }

                }
                else if (repItem.SettingValueType == SettingValueTypes.BDLocation)
                {
                    sys = Convert.ToInt32(value);
                    if (sys > 0 && bdLocationList != null)
                    {
                        foreach (BDLocation location in bdLocationList)
                        {
                            if (location.Sys == sys)
                            {
                                foundSys = true;
                                break;
                            }
                        }
                        if (!foundSys)
                            return false;
                    }
                }
                else if (repItem.SettingValueType == SettingValueTypes.BDOrganizationFilter)
                {
                    sys = Convert.ToInt32(value);
                    if (sys > 0 && bdFilterList != null)
                    {
                        foreach (BDOrganizationFilter filter in bdFilterList)
                        {
                            if (filter.Sys == sys)
                            {
                                foundSys = true;
                                break;
                            }
                        }
                        if (!foundSys)
                            return false;
                    }
                }
                else if (repItem.SettingValueType == SettingValueTypes.BDCalendarHeaders)
                {
                    sys = Convert.ToInt32(value);
                    if (sys > 0 && bdCalendarHeaders != null)
                    {
                        foreach (CydeDor.BasicData.BDCalendarHeaders location in bdCalendarHeaders)
                        {
                            if (location.Sys == sys)
                            {
                                foundSys = true;
                                break;
                            }
                        }
                        if (!foundSys)
                            return false;
                    }
                }

                else if (repItem.SettingValueType == SettingValueTypes.BDGroup || repItem.SettingValueType == SettingValueTypes.BDGroupScheduleFilter)
                {
                    // Group and group schedule filter values both check against bdGroupList.
                    sys = Convert.ToInt32(value);
                    if (sys > 0 && bdGroupList != null)
                    {
                        foreach (BDGroup group in bdGroupList)
                        {
                            if (group.Sys == sys)
                            {
                                foundSys = true;
                                break;
                            }
                        }
                        if (!foundSys)
                            return false;
                    }
                }
            }
            // Reached for every value that was not rejected above, including unknown value types.
            return true;
        }


        /// <summary>
        /// Left empty. Tooltip content is supplied in GetActiveObjectInfo.
        /// </summary>
        private void toolTipControllerCustom_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
        {
        }

        /// <summary>
        /// Builds custom grid tooltips from the cell under the mouse. Source cells that can be
        /// double-clicked get a hint titled with the setting's description. Description cells show
        /// the description with the setting's group path as the title. Only one of the two can
        /// match, because they test different columns.
        /// </summary>
        private void toolTipControllerCustom_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            try
            {
                ToolTipControlInfo info = null;
                //Obtain the current mouse position.
                GridView activeView = this.gridControlSettings.GetViewAt(e.ControlMousePosition) as GridView;
                // The mouse may be over an area with no grid view, so there is no tooltip.
                if (activeView == null) return;
                GridHitInfo hitInfo = activeView.CalcHitInfo(e.ControlMousePosition);
                // Areas without a setting item, such as group rows or empty space, end here with
                // no tooltip.
                RepositorySettingItem currItem = activeView.GetRow(hitInfo.RowHandle) as RepositorySettingItem;
                if (currItem == null) return;
                if (hitInfo.RowHandle >= 0)
                {
                    // Which column counts as a source depends on Mode, and matches the columns the
                    // double-click handler accepts.
                    if (hitInfo.Column == this.gridColumnEIOBoardDefaults || (Mode == OrgUserSettingsMode.Organization && hitInfo.Column == this.gridColumnMySettings) || 
                        (Mode == OrgUserSettingsMode.User && hitInfo.Column == this.gridColumnOrganizationUserSettingValue))
                    {
                        info = new ToolTipControlInfo(new CellToolTipInfo(hitInfo.RowHandle, hitInfo.Column, activeView.GetRowCellValue(hitInfo.RowHandle, hitInfo.Column)), "Double Click here to use this value.", currItem.Description);
                    }
                }
                if (hitInfo.RowHandle >= 0 && hitInfo.Column == this.gridColumnDescription)
                {
                    // The title joins group level 2 and then level 1 with a backslash, e.g.
                    // "Outer\Inner" if those are the names returned.
                    info = new ToolTipControlInfo(new CellToolTipInfo(hitInfo.RowHandle, hitInfo.Column, activeView.GetRowCellValue(hitInfo.RowHandle, hitInfo.Column)), currItem.Description, currItem.GetSettingGroupName(2, false) + "\\" + currItem.GetSettingGroupName(1, false));
                }
                // When nothing matched, e.Info stays unset and the controller shows no custom
                // tooltip.
                if (info != null)
                    e.Info = info;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }


        /// <summary>
        /// Escape runs Cancel and Ctrl+S runs Save, but only while the matching button is enabled
        /// and visible, so a shortcut cannot do what the buttons currently forbid. Any other key
        /// returns before e.Handled is set.
        /// </summary>
        private void OrgUserSettingsUC_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // A key already handled by a child control is not processed again.
                if (e.Handled)
                    return;

                if (e.KeyCode == Keys.Escape && this.buttonCancel.Enabled && this.buttonCancel.Visible)
                    buttonCancel_Click(sender, e);
                else if (e.KeyCode == Keys.S && e.Control && this.buttonSave.Enabled && this.buttonSave.Visible)
                    buttonSave_Click(sender, e);
                else return;
                e.Handled = true;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void repositoryItemPopupContainerEditPopupNotifications_QueryDisplayText(object sender, QueryDisplayTextEventArgs e)
        {
        }

        /// <summary>
        /// Changes in the notification editor only mark the settings as changed. The value itself
        /// is not copied here.
        /// </summary>
        private void notificationManagementUC_EventChanged(object sender, EventArgs e)
        {
            try
            {
                IsSettingValueChanged = true;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Adjusts the grid's context menus. Column header menus keep only items whose lower-cased
        /// caption contains "fit" or "sort", and all other items are hidden. Row menus get Collapse
        /// and Expand items and, on data rows, three Deploy items that copy a reference value into
        /// the selected setting. New items are created on each menu opening.
        /// </summary>
        private void gridViewSettings_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            try
            {
                if (e.Menu == null)
                    return;
                if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Column)
                {
                    // Filtering is by caption text, so it relies on the built-in menu captions
                    // containing these words.
                    foreach (DevExpress.Utils.Menu.DXMenuItem item in ((DXSubMenuItem)e.Menu).Items)
                    {
                        String text = item.Caption.ToLower();
                        if (text.Contains("fit")
                        || text.Contains("sort"))
                            item.Visible = true;
                        else
                            item.Visible = false;
                    }
                }
                if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row)
                {
                    // The focused handle, not the clicked row, decides between group and data
                    // captions, and the expand and collapse handlers test the same handle.
                    Boolean groupRow = gridViewSettings.IsGroupRow(gridViewSettings.FocusedRowHandle);
                    DXMenuItem collapseItem = new DevExpress.Utils.Menu.DXMenuItem();
                    DXMenuItem expandItem = new DevExpress.Utils.Menu.DXMenuItem();
                    DXMenuItem origSettingsItem = new DevExpress.Utils.Menu.DXMenuItem();
                    DXMenuItem customSettingsItem = new DevExpress.Utils.Menu.DXMenuItem();
                    DXMenuItem useEBItem = new DevExpress.Utils.Menu.DXMenuItem();

                    collapseItem.Click += collapseItems_Click;
                    collapseItem.Caption = groupRow ? "Collapse Group" : "Collapse All";
                    collapseItem.Image = Properties.ResourcesEx.LeftArrow16;
                    // Collapse is enabled only for an expanded focused row and Expand only for one
                    // that is not, so exactly one of the two is active.
                    collapseItem.Enabled = gridViewSettings.GetRowExpanded(gridViewSettings.FocusedRowHandle);
                    ((DXSubMenuItem)e.Menu).Items.Add(collapseItem);

                    expandItem.Click += expandItems_Click;
                    expandItem.Caption = groupRow ? "Expand Group" : "Expand All";
                    expandItem.Image = Properties.ResourcesEx.DownArrow16;
                    expandItem.Enabled = !gridViewSettings.GetRowExpanded(gridViewSettings.FocusedRowHandle);
                    ((DXSubMenuItem)e.Menu).Items.Add(expandItem);

                    // Deploy items are added only for data rows.
                    if (!groupRow)
                    {
                        useEBItem.Click += useEBValueItem_Click;
                        useEBItem.Caption = "Deploy Default";
                        // Each Deploy item appears only when its source column is visible and
                        // read-only, that is, when it serves as a reference and not as the column
                        // being edited.
                        useEBItem.Visible = (gridColumnEIOBoardDefaults.Visible && gridColumnEIOBoardDefaults.ReadOnly);
                        ((DXSubMenuItem)e.Menu).Items.Add(useEBItem);

                        origSettingsItem.Click += useOrgValueItem_Click;
                        origSettingsItem.Caption = "Deploy Company Setting";
                        origSettingsItem.Visible = (gridColumnOrganizationUserSettingValue.Visible && gridColumnOrganizationUserSettingValue.ReadOnly);
                        ((DXSubMenuItem)e.Menu).Items.Add(origSettingsItem);

                        customSettingsItem.Click += useUserValueItem_Click;
                        customSettingsItem.Caption = "Deploy My Setting";
                        customSettingsItem.Visible = (gridColumnMySettings.Visible && gridColumnMySettings.ReadOnly);
                        ((DXSubMenuItem)e.Menu).Items.Add(customSettingsItem);
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Copies the default into the selected setting without ValidateSettingValueBeforeCopy or
        /// an IsRowEnabled check. It acts on the class-level selectedItem and does nothing when
        /// that is null.
        /// </summary>
        private void useEBValueItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (selectedItem != null)
                    SetSettingItemValue(selectedItem.SettingType, selectedItem.DefaultValueEx);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Unlike the default and company deploy items, this validates lookup ids before copying
        /// and skips the copy when an id is missing.
        /// </summary>
        private void useUserValueItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (selectedItem != null && ValidateSettingValueBeforeCopy(selectedItem, selectedItem.UserSettingValueEx))
                    SetSettingItemValue(selectedItem.SettingType, selectedItem.UserSettingValueEx);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Copies the organization value into the selected setting without lookup validation.
        /// </summary>
        private void useOrgValueItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (selectedItem != null)
                    SetSettingItemValue(selectedItem.SettingType, selectedItem.OrganizationUserSettingValueEx);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// A negative focused handle is a group row, so only that group is expanded, with true also
        /// expanding its child groups. On a data row every group is expanded, which matches the
        /// "Expand All" caption.
        /// </summary>
        private void expandItems_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridViewSettings.FocusedRowHandle < 0)
                    gridViewSettings.ExpandGroupRow(gridViewSettings.FocusedRowHandle, true);
                else
                    gridViewSettings.ExpandAllGroups();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// Mirrors expandItems_Click: a focused group row collapses that group and its children,
        /// and a data row collapses every group.
        /// </summary>
        private void collapseItems_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridViewSettings.FocusedRowHandle < 0)
                    gridViewSettings.CollapseGroupRow(gridViewSettings.FocusedRowHandle, true);
                else
                    gridViewSettings.CollapseAllGroups();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// After a Sort command from a sortable column's header menu, changes the sort role of
        /// gridColumnPosition. "Clear" sorting makes it the first sort column again (SortIndex 0),
        /// so rows fall back to position order. Any other sort command removes it from sorting
        /// (-1), so the chosen column's sort takes effect alone.
        /// </summary>
        private void gridViewSettings_GridMenuItemClick(object sender, GridMenuItemClickEventArgs e)
        {
            try
            {
                // The caption test is case-sensitive, and a column with AllowSort set to False is
                // ignored.
                if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Column && e.Column != null && e.Column.OptionsColumn.AllowSort != DefaultBoolean.False && e.DXMenuItem != null && e.DXMenuItem.Caption.Contains("Sort"))
                {
                    if (e.DXMenuItem.Caption.Contains("Clear"))
                        this.gridColumnPosition.SortIndex = 0;
                    else
                        this.gridColumnPosition.SortIndex = -1;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }

        }

        /// <summary>
        /// Any committed cell change marks the settings as changed.
        /// </summary>
        private void gridViewSettings_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                IsSettingValueChanged = true;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void gridViewSettings_KeyUp(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// After confirmation, copies every setting's My Settings value into its editable value,
        /// skipping values whose lookup ids fail validation. Disabled or locked settings are not
        /// checked here, unlike the double-click path.
        /// </summary>
        private void buttonApplyAllMySettings_Click(object sender, EventArgs e)
        {
            try
            {
                if (DialogResult.Yes == MessageBox.Show("Are you sure you want to deploy all of your current settings as the value for the Deployable Setting column for all user settings?", "Deploy All Your Settings", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    foreach (RepositorySettingItem setting in Settings)
                    {
                        if (ValidateSettingValueBeforeCopy(setting, setting.UserSettingValueEx))
                            SetSettingItemValue(setting.SettingType, setting.UserSettingValueEx);
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// After confirmation, copies every setting's default into its editable value, with no
        /// lookup validation and no enabled check.
        /// </summary>
        private void buttonApplyAllEBSettings_Click(object sender, EventArgs e)
        {
            try
            {
                if (DialogResult.Yes == MessageBox.Show("Are you sure you want to deploy all of the Default settings as the value for the Deployable Setting column for all user settings?", "Deploy All Default Settings", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    foreach (RepositorySettingItem setting in Settings)
                    {
                        SetSettingItemValue(setting.SettingType, setting.DefaultValueEx);
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shared by the three sound browse buttons. It reads the current path from the
        /// Organization or User value according to Mode and seeds the file dialog with it. On OK it
        /// writes the chosen file back to that same field, commits the row, and calls
        /// RepositoryItem_EditValueChanged so the change is treated like an editor edit. Cancelling
        /// the dialog or an unknown setting type changes nothing.
        /// </summary>
        private void updateSoundPath(SettingTypes settingType, object sender, ButtonPressedEventArgs e)
        {
            try
            {
                RepositorySettingItem itm = FindSettingItem(settingType);  //Get the corresponding setting item
                if (itm != null)
                {
                    // The cast throws if the stored value is a non-string object; the catch below
                    // shows the exception and the dialog does not open. A null value gives a null
                    // path.
                    String path = Mode == OrgUserSettingsMode.Organization ? (String)itm.OrganizationUserSettingValueEx : (String)itm.UserSettingValueEx;
                    if (!String.IsNullOrEmpty(path))
                    {
                        openFileDialogSoundBrowser.FileName = Path.GetFileName(path);
                        // Example: a path "Sounds\alert.wav" opens the dialog at folder "Sounds"
                        // with "alert.wav" pre-filled. An empty path keeps whatever the dialog
                        // last held.
                        openFileDialogSoundBrowser.InitialDirectory = Path.GetDirectoryName(path);
                    }
                    if (openFileDialogSoundBrowser.ShowDialog() == DialogResult.OK)
                    {
                        if (Mode == OrgUserSettingsMode.Organization)
                            itm.OrganizationUserSettingValueEx = openFileDialogSoundBrowser.FileName;
                        else
                            itm.UserSettingValueEx = openFileDialogSoundBrowser.FileName;
                        // The row is committed to the grid before the change notification runs, so
                        // the handler sees the new value.
                        gridViewSettings.UpdateCurrentRow();
                        this.RepositoryItem_EditValueChanged(sender, e);
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void repositoryItemButtonEditStatusAlertSound_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            updateSoundPath(SettingTypes.StatusAlertSound, sender, e);
        }

        private void repositoryItemButtonEditNoteAlertSound_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            updateSoundPath(SettingTypes.NoteAlertSound, sender, e);
        }

        private void repositoryItemButtonEditGuestAlertSound_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            updateSoundPath(SettingTypes.GuestAlertSound, sender, e);
        }

        /// <summary>
        /// Switching the profile in the combo box stores the profile's Sys, then reloads the
        /// settings and refreshes the controls, in that order, so both run with the new
        /// OrgUserSettingsProfileSys. Unlike the other handlers here, this one has no try/catch, so
        /// exceptions propagate.
        /// </summary>
        private void cbProfileToEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            var currentItem = cbProfileToEdit.SelectedItem as BDOrgUserSettingsProfile;
            // No selection, or an item that is not a profile, leaves the current profile and
            // settings untouched.
            if (currentItem == null)
                return;
            this.OrgUserSettingsProfileSys = currentItem.OrgUserSettingsProfileSys;
            LoadSettings();
            HandleControls();

        }
        #endregion
    }
}
