/*
 * Loads the organization or user settings shown in this control's settings grid, then handles the
 * grid's editing events. bwLoader_DoWork runs on the background worker. It fills the shared lookup
 * lists (statuses, locations, groups, custom columns, filters, calendar headers, column
 * categories), the setting groups and the questions table. It then builds a list of
 * RepositorySettingItem rows, either from the organization profile or from
 * SettingsManager.UserSettings, depending on Mode. bwLoader_RunWorkerCompleted moves back to the
 * UI thread and hands that list to OnSettingDataChanged. OnSettingDataChanged either merges values
 * into the rows already bound (TryMerge) or rebinds the grid. The remaining handlers track the
 * focused row in selectedItem, choose per-row editors, edit object values through a property grid
 * popup, and read or write values by setting type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using CydeDor.Properties;
using HelperLibrary;

namespace CydeDor
{
    public partial class OrgUserSettingsUC : UserControl, CydeDor.UserControls.Administration.IAdministrationTab
    {
        #region Event Handlers
        /// <summary>
        /// Runs on the worker thread and leaves the built list in e.Result. Cancellation is checked
        /// after the lookup data, after the groups and questions, and after the items are prepared,
        /// and each check sets e.Cancel. If the early return below is taken, e.Result stays null.
        /// OnSettingDataChanged then gets null: TryMerge fails, Settings is cleared and the grid's
        /// DataSource becomes null.
        /// </summary>
        protected virtual void bwLoader_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
                return;

            ArrayList<RepositorySettingItem> list = new ArrayList<RepositorySettingItem>();
            ArrayList<ISettingItemDB> listTmp;
            ArrayList<SettingGroupItem> groups = null;

            // When editing the logged-in user's own organization, the data-access objects' current
            // lists are used. Any other organization is fetched in one call, which returns seven
            // DataSets read by position.
            if (OrganizationSys == EIOBoardData.DABoard.CurrentUser.OrganizationSys)
            {
                bdStatusList = DAStatus.CurrentObject.List;
                bdLocationList = DALocation.CurrentObject.List;
                bdGroupList = DAGroup.CurrentObject.List;
                bdCustomColumns = DACustomColumns.CurrentObject.List;
                bdFilterList = DAOrganizationFilter.CurrentObject.List;
                bdCalendarHeaders = DACalendarHeaders.FilterList(true);
                bdColumnCategories = DAColumnCategories.CurrentObject.List;
            }
            else
            {
                // Positions are fixed: 0 locations, 1 groups, 2 statuses, 3 custom columns, 4
                // filters, 5 calendar headers, 6 column categories.
                DataSet[] ds = EIOBoardData.DABoard.GetAllAtOnceLocations_Groups_Statuses_CustomColumns_Filters_Calendars_ColumnCategories(OrganizationSys);
                bdLocationList = DataAccessBase<BDLocation>.StaticListFromDataSet(ds[0]);
                bdGroupList = DataAccessBase<BDGroup>.StaticListFromDataSet(ds[1]);
                DataSet dsTmp = ds[2];
                bdCustomColumns = DataAccessBase<BDCustomColumns>.StaticListFromDataSet(ds[3]);
                bdFilterList = DataAccessBase<BDOrganizationFilter>.StaticListFromDataSet(ds[4]);
                bdCalendarHeaders = DataAccessBase<BDCalendarHeaders>.StaticListFromDataSet(ds[5]);
                bdColumnCategories = DataAccessBase<BDColumnCategories>.StaticListFromDataSet(ds[6]);

                // The status DataSet is normalized before conversion. A null set becomes an empty
                // set with one table, and the three columns below are added if absent. Rows then
                // carry empty values for them rather than lacking the columns.
                if (dsTmp == null)
                    dsTmp = new DataSet();

                if (dsTmp.Tables.Count == 0)
                    dsTmp.Tables.Add(new DataTable());

                if (!dsTmp.Tables[0].Columns.Contains("DefaultReturnTimeDuration"))
                    dsTmp.Tables[0].Columns.Add("DefaultReturnTimeDuration");

                if (!dsTmp.Tables[0].Columns.Contains("CounterColorSys"))
                    dsTmp.Tables[0].Columns.Add("CounterColorSys");

                if (!dsTmp.Tables[0].Columns.Contains("LocationSys"))
                    dsTmp.Tables[0].Columns.Add("LocationSys");

                bdStatusList = DataAccessBase<BDStatus>.StaticListFromDataSet(dsTmp);
            }

            if (bwLoader.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // Setting groups and questions are loaded only while logged in. Otherwise groups stays
            // null, which skips the group visibility pass in User mode and gives each repository
            // item a null group list. settingsGroups is cleared and refilled only here.
            if (EIOBoardData.IsLoggedIn())
            {
                groups = SettingGroupItem.Create(EIOBoardData.DABoard.GetSettingGroups());
                settingsGroups.Clear();
                if (groups != null)
                {
                    groups.Sort();
                    settingsGroups.AddRange(groups);
                }
            // Queries questions for this organization. The first table is kept, or an empty table
            // if nothing came back. Only the DASHBOARD_COUNTER_GRID_COLUMNS item receives it.
            DataSet ds2 = EIOBoardData.DABoard.GetQuestions(null, true, true, null, organizationSys, false, null, null, null, null, null);

            if (ds2 != null && ds2.Tables.Count > 0)
                        dtQuestions = ds2.Tables[0];
                    else
                        dtQuestions = new DataTable();
            }

            if (bwLoader.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            if (Mode == OrgUserSettingsMode.Organization)
            {
                if (EIOBoardData.IsLoggedIn())
                {
                    // Organization mode reads the profile's stored settings for OrganizationSys
                    // and OrgUserSettingsProfileSys, then filters and wraps each item.
                    listTmp = SettingItemDB.Create(EIOBoardData.DABoard.GetOrganizationUserSettings(OrganizationSys, OrgUserSettingsProfileSys));
                    if (listTmp != null)
                    {
                        foreach (ISettingItemDB item in listTmp)
                        {
                            // The five patient hidden-column settings with a HardCoded value type
                            // are switched to the value type that edits grid columns together with
                            // counter dashboard columns.
                            if (item.SettingValueType == SettingValueTypes.HardCoded
                                && (item.SettingType == SettingTypes.COLUMNS_HIDDEN_GRID_PATIENT
                                    || item.SettingType == SettingTypes.COLUMNS_HIDDEN_GRID_LIST_PATIENT
                                    || item.SettingType == SettingTypes.COLUMNS_HIDDEN_GRID_INACTIVE_PATIENT
                                    || item.SettingType == SettingTypes.COLUMNS_HIDDEN_GRID_QUESTION_PATIENT
                                    || item.SettingType == SettingTypes.COLUMNS_HIDDEN_GRID_ALERT_PATIENT)
                                )
                            {
                                item.SettingValueTypeSys = (int)SettingValueTypes.COLUMNS_HIDDEN_GRID_AND_COUNTER_DASHBOARD;
                            }

                                //Special case
                                if(item.SettingValueType == SettingValueTypes.USE_DEFAULT_OR_ORGANIZATION_SETTINGS
                                && item.SettingType == SettingTypes.PATIENT_VIEW_TYPE
                                    && !IsHealthcare
                                    ) 
                                {
                                    item.Visible = false;
                                }

                        // Outside healthcare, any still-visible setting whose enum name contains
                        // "patient" in any letter case is hidden. For example,
                        // COLUMNS_HIDDEN_GRID_PATIENT lowercases to "columns_hidden_grid_patient"
                        // and matches.
                        if (!IsHealthcare && item.Visible)
                        {
                            SettingTypes stItem = item.SettingType;
                            if (stItem.ToString().ToLower().Contains("patient"))
                            {
                                item.Visible = false;
                            }
                        }


                        // Only items with a real setting type and value type, still visible and
                        // with a non-empty description, become grid rows.
                        if (item.SettingType != SettingTypes.None
                                && item.SettingValueType != SettingValueTypes.None
                                && item.Visible
                                && !string.IsNullOrEmpty(item.Description)
                            )
                        {
                            RepositorySettingItem repItem;
                            // The hidden-columns editor also needs the grouping setting. The loop
                            // keeps the last VIEW_GRID_ENABLE_GROUPING item in listTmp, or null if
                            // there is none. The user-side values for both come from
                            // SettingsManager, not from listTmp.
                            if (item.SettingType == SettingTypes.COLUMNS_HIDDEN_GRID)
                            {
                                ISettingItem groupItem = null;
                                foreach (ISettingItem groupItemTmp in listTmp)
                                {
                                    if (groupItemTmp.SettingType == SettingTypes.VIEW_GRID_ENABLE_GROUPING)
                                        groupItem = groupItemTmp;
                                }
                                repItem = new CustomColumnsRepositorySettingItem(SelectRepositoryItem(item), item, groups,
                                                                                 groupItem, bdCustomColumns);
                                (repItem as CustomColumnsRepositorySettingItem).SetUserSettingValueEx(
                                    SettingsManager.GetUserSettingValueEx(item.SettingType),
                                    SettingsManager.GetUserSettingValueEx(SettingTypes.VIEW_GRID_ENABLE_GROUPING));
                            }
                            else if (item.SettingType == SettingTypes.DASHBOARD_COUNTER_GRID_COLUMNS)
                            {
                                // The dashboard counter column editor gets the questions table.
                                // The list and inactive-list column editors below get null in its
                                // place.
                                repItem = new ViewColumnsRepositorySettingItem(SelectRepositoryItem(item), item,  groups, bdCustomColumns, dtQuestions);
                                object value = SettingsManager.GetUserSettingValueEx(item.SettingType);
                                (repItem as ViewColumnsRepositorySettingItem).SetUserSettingValueEx(value);
                            }
                        else if(item.SettingType == SettingTypes.DASHBOARD_LIST_GRID_COLUMNS
                            || item.SettingType == SettingTypes.DASHBOARD_INACTIVE_LIST_GRID_COLUMNS
                            )
                        {
                                repItem = new ViewColumnsRepositorySettingItem(SelectRepositoryItem(item), item, groups, bdCustomColumns,null);
                                (repItem as ViewColumnsRepositorySettingItem).SetUserSettingValueEx(SettingsManager.GetUserSettingValueEx(item.SettingType));
                        }
                                else
                            {
                                    repItem = new RepositorySettingItem(SelectRepositoryItem(item), item, groups);
                                    repItem.UserSettingValueEx = SettingsManager.GetUserSettingValueEx(item.SettingType);
                                }

                                // Items whose ParentVisibleRec is false are built but not added.
                                if (repItem.ParentVisibleRec)
                                    list.Add(repItem);
                            }
                        }
                    }
                }
            }
            else if (Mode == OrgUserSettingsMode.User)
            {
                // User mode first adjusts group visibility. When logged out, every top-level group
                // except AppLogin is hidden. When logged in, company settings hide Notifications
                // and ServerSettings when notifications are disabled. Outlook and Exchange sync
                // are hidden when calendar sync or future status is disabled, or when
                // CheckSyncInterface(false, false) is false.
                if (groups != null)
                {
                    foreach (SettingGroupItem groupItem in groups)
                    {
                        if (!EIOBoardData.IsLoggedIn()
                            && groupItem.ParentSettingGroupSys <= 0
                            && groupItem.SettingGroupType != SettingGroupTypes.AppLogin)
                        {
                            groupItem.Visible = false;
                        }

                        if (EIOBoardData.IsLoggedIn())
                        {
                            if (groupItem.SettingGroupType == SettingGroupTypes.Notifications
                                                && DACompanySettings.Settings.NotificationsDisabled)
                            {
                                groupItem.Visible = false;
                            }

                            if ((groupItem.SettingGroupType == SettingGroupTypes.OutlookSync
                                || groupItem.SettingGroupType == SettingGroupTypes.ExchangeSync)
                                && (DACompanySettings.Settings.DisableCalendarSync ||
                                    DACompanySettings.Settings.FutureStatusDisabled ||
                                    !EIOBoardData.CheckSyncInterface(false, false)))
                            {
                                groupItem.Visible = false;
                            }

                            if (groupItem.SettingGroupType == SettingGroupTypes.ServerSettings
                                && DACompanySettings.Settings.NotificationsDisabled)
                            {
                                groupItem.Visible = false;
                            }
                        }
                    }
                }
                // Each user setting passes the same filter as in Organization mode. When logged
                // out, items that are ISettingItemDB are skipped as well.
                foreach (MapItem<SettingTypes, ISettingItem> item in SettingsManager.UserSettings)
                {
                    if (item.Key != SettingTypes.None
                        && item.Value.SettingValueType != SettingValueTypes.None
                        && item.Value.Visible
                        && !string.IsNullOrEmpty(item.Value.Description)
                        && (EIOBoardData.IsLoggedIn() || !(item.Value is ISettingItemDB))
                        )
                    {
                        // Applications other than MyStatus drop the inverted popup sort settings.
                        // MyStatus instead drops the fixed list below; continue skips to the next
                        // setting.
                        if (EIOBoardData.Actions.ApplicationType != EIOBoardApplicationType.MyStatus)
                        {
                            switch (item.Key)
                            {
                                case SettingTypes.POPUP_SORT_BY_COLUMN_INVERTED:
                                case SettingTypes.POPUP_OPERATOR_SORT_BY_COLUMN_INVERTED:
                                case SettingTypes.POPUP_NOTIFICATION_SORT_BY_COLUMN_INVERTED:
                                case SettingTypes.POPUP_CUSTOM_SORT_BY_COLUMN_INVERTED:
                                case SettingTypes.POPUP_OPERATOR_CUSTOM_SORT_BY_COLUMN_INVERTED:
                                case SettingTypes.POPUP_NOTIFICATION_CUSTOM_SORT_BY_COLUMN_INVERTED:
                                case SettingTypes.POPUP_CHAT_CUSTOM_SORT_BY_COLUMN_INVERTED: continue;
                            }
                        }
                        else
                        {
                            switch (item.Key)
                            {
                                case SettingTypes.ACCOUNT_DIASABLE_COUNTER_SWITCHING: // 33
                                case SettingTypes.NOTIFY_OPERATOR_ABOUT_REJECTED_ATTACHMENT: //61
                                case SettingTypes.USE_PHYSICAL_PHONE_BOOK: // 62
                                case SettingTypes.BACKGROUND_OPACITY: // 63
                                case SettingTypes.USE_SOUND_CARD: // 161
                                case SettingTypes.INVERT_LOGIN_VERIFICATION_CODE: // 162
                                case SettingTypes.FUTURE_SCHEDULING_DEFAULT_AUTO_COMPLETE_ON: // 163
                                case SettingTypes.DASHBOARD_INDIVIDUAL_COUNTER_MODULE_PATIENTS_LIMITED_TO_1000: // 164
                                case SettingTypes.ENABLE_USER_SETTINGS_SYNCHRONIZATION: // 165
                                case SettingTypes.AUTO_DETECTED_AUDIBLE_SEVERITY_LEVEL: // 166
                                    continue;
                            }
                        }

                        RepositorySettingItem repItem;
                        if (item.Value.SettingType == SettingTypes.COLUMNS_HIDDEN_GRID)
                        {
                            ISettingItem groupItem = null;
                            // Looks up the grouping setting by key. A negative result means it was
                            // not found, and groupItem stays null.
                            int groupIndex = SettingsManager.UserSettings.BinarySearch(SettingTypes.VIEW_GRID_ENABLE_GROUPING);
                            if (groupIndex >= 0)
                                groupItem = SettingsManager.UserSettings[groupIndex].Value;
                            // The grid rows are built on clones of the SettingsManager items and
                            // of the grouping item, not on the entries held in UserSettings.
                            repItem = new CustomColumnsRepositorySettingItem(
                                SelectRepositoryItem(item.Value), (ISettingItem)item.Value.Clone(), groups,
                                groupItem != null ? (ISettingItem)groupItem.Clone() : null, bdCustomColumns);
                        }
                        else
                        {
                            repItem = new RepositorySettingItem(
                                    SelectRepositoryItem(item.Value), (ISettingItem)item.Value.Clone(), groups);
                        }


                        if (repItem.ParentVisibleRec)
                            list.Add(repItem);
                    }
                }

                if (EIOBoardData.IsLoggedIn())
                {
                    // While logged in, a popup notification list row is added that does not come
                    // from UserSettings. It is placed at position 10 in the PopupNotifications
                    // group. If that group is missing, FindSettingGroupSys gives 0.
                    SettingItem notificationList = new SettingItem(SettingTypes.ACCOUNT_POPUP_NOTIFICATION_LIST_DEFAULT,
                                                                   SettingValueTypes.PopupNotifications,
                                                                   "Popup Notifications List", true);
                    notificationList.DefaultValueEx = "(Custom)";
                    notificationList.SettingGroupSys = FindSettingGroupSys(SettingGroupTypes.PopupNotifications);
                    notificationList.Position = 10;
                    list.Add(new RepositorySettingItem(SelectRepositoryItem(notificationList), notificationList,
                                                       groups));
                }
            }

            // Fills in the organization and locked values before the list leaves the worker
            // thread.
            PrepareSettingItemValues(list);

            if (bwLoader.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            e.Result = list;
        }

        /// <summary>
        /// Returns the key of the first group of the given type in settingsGroups, or 0 when the
        /// list is null or has no such group.
        /// </summary>
        private int FindSettingGroupSys(SettingGroupTypes type)
        {
            if (settingsGroups == null)
                return 0;

            foreach (SettingGroupItem settingGroup in settingsGroups)
            {
                if (settingGroup.SettingGroupType == type)
                    return settingGroup.SettingGroupSys;
            }

            return 0;
        }

        /// <summary>
        /// Does nothing once the control is disposed or the work was cancelled. When called off the
        /// UI thread, it re-invokes itself through Invoke and returns. Exceptions are shown in a
        /// message box rather than rethrown.
        /// </summary>
        protected virtual void bwLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (IsDisposed)
                    return;

                if (e.Cancelled || IsDisposed)
                    return;

                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => bwLoader_RunWorkerCompleted(sender, e)));
                    return;
                }

                UseWaitCursor = false;
                if (e.Error != null)
                    AdvMessageBoxExt.Show(e.Error);
                else
                {
                    // Default editors are filled before the new list is merged or bound.
                    FillDefaultRepositoryItems();
                    OnSettingDataChanged(e.Result as ArrayList<RepositorySettingItem>);
                }
            }
            catch (Exception ee)
            {
                AdvMessageBoxExt.Show(ee);
            }
        }

        /// <summary>
        /// Every item that already has an organization value gets UseOrganizationSettingValue set.
        /// In User mode, a locked item's user value is overwritten with the organization value. The
        /// batch is then passed to SettingsManager together with the status list.
        /// </summary>
        protected virtual void PrepareSettingItemValues(ArrayList<RepositorySettingItem> repItems)
        {
            if (repItems == null)
                return;

            foreach (RepositorySettingItem repItem in repItems)
            {
                if (repItem.OrganizationUserSettingValue != null)
                    repItem.UseOrganizationSettingValue = true;

                if (Mode == OrgUserSettingsMode.User)
                {
                    if (repItem.Locked)
                        repItem.UserSettingValueEx = repItem.OrganizationUserSettingValueEx;
                }
            }

            SettingsManager.PrepareSettingItemValues(bdStatusList, repItems.ToArray());
        }

        /// <summary>
        /// Copies the new values into rows already bound to the grid, so the grid needs no
        /// rebinding. It returns false when list is null, when its count differs from Settings, or
        /// when a type has no existing row. Rows copied before such a failure keep their new
        /// values, and the caller then rebinds the whole list.
        /// </summary>
        protected virtual bool TryMerge(ArrayList<RepositorySettingItem> list)
        {
            if (list == null || list.Count != Settings.Count)
                return false;

            int i = 0;
            foreach (RepositorySettingItem item in list)
            {
                CustomColumnsRepositorySettingItem custColItem = item as CustomColumnsRepositorySettingItem;
                // A hidden-columns item must match a CustomColumnsRepositorySettingItem. Its base
                // and custom-column parts are each copied field by field.
                if (custColItem != null)
                {
                    RepositorySettingItem fndItem = FindSettingItem(custColItem.SettingType);
                    if (fndItem != null && fndItem is CustomColumnsRepositorySettingItem)
                    {
                        CustomColumnsRepositorySettingItem fndCustColItem = fndItem as CustomColumnsRepositorySettingItem;

                        // The row's events are detached while fields are assigned, and the finally
                        // block reattaches them even if an assignment throws.
                        UnsubscribeEvents(fndCustColItem);
                        try
                        {
                            fndCustColItem.BaseRepositoryItem.UseOrganizationSettingValue = custColItem.BaseRepositoryItem.UseOrganizationSettingValue;
                            fndCustColItem.BaseRepositoryItem.OrganizationUserSettingValue = custColItem.BaseRepositoryItem.OrganizationUserSettingValue;
                            fndCustColItem.BaseRepositoryItem.UserSettingValue = custColItem.BaseRepositoryItem.UserSettingValue;
                            fndCustColItem.BaseRepositoryItem.Locked = custColItem.BaseRepositoryItem.Locked;
                            fndCustColItem.BaseRepositoryItem.Description = custColItem.BaseRepositoryItem.Description;
                            fndCustColItem.BaseRepositoryItem.DefaultValue = custColItem.BaseRepositoryItem.DefaultValue;

                            fndCustColItem.CustomColumnsRepositoryItem.UseOrganizationSettingValue = custColItem.CustomColumnsRepositoryItem.UseOrganizationSettingValue;
                            fndCustColItem.CustomColumnsRepositoryItem.OrganizationUserSettingValue = custColItem.CustomColumnsRepositoryItem.OrganizationUserSettingValue;
                            fndCustColItem.CustomColumnsRepositoryItem.UserSettingValue = custColItem.CustomColumnsRepositoryItem.UserSettingValue;
                            fndCustColItem.CustomColumnsRepositoryItem.Locked = custColItem.CustomColumnsRepositoryItem.Locked;
                            fndCustColItem.CustomColumnsRepositoryItem.Description = custColItem.CustomColumnsRepositoryItem.Description;
                            fndCustColItem.CustomColumnsRepositoryItem.DefaultValue = custColItem.CustomColumnsRepositoryItem.DefaultValue;
                        }
                        finally
                        {
                            SubscribeEvents(fndCustColItem);
                        }

                    }
                    else
                        return false;
                }
                else
                {
                    RepositorySettingItem fndItem = FindSettingItem(item.SettingType);
                    if (fndItem == null)
                        return false;

                    // Same detach, copy and reattach for an ordinary row, using the Ex forms of
                    // the values.
                    UnsubscribeEvents(fndItem);
                    try
                    {
                        fndItem.UseOrganizationSettingValue = item.UseOrganizationSettingValue;
                        fndItem.OrganizationUserSettingValueEx = item.OrganizationUserSettingValueEx;
                        fndItem.UserSettingValueEx = item.UserSettingValueEx;
                        fndItem.Locked = item.Locked;
                        fndItem.Description = item.Description;
                        fndItem.DefaultValueEx = item.DefaultValueEx;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        SubscribeEvents(fndItem);
                    }
                }
                ++i;
            }
            return true;
        }

        /// <summary>
        /// The grid's layout and updates are suspended for the whole change, and the finally block
        /// always resumes them. IsSettingValueChanged is reset, since freshly loaded values count
        /// as unchanged.
        /// </summary>
        protected virtual void OnSettingDataChanged(ArrayList<RepositorySettingItem> list)
        {
            try
            {
                gridControlSettings.SuspendLayout();
                gridControlSettings.BeginUpdate();

                // When the merge succeeds, the bound rows already hold the new values, so only a
                // refresh is needed.
                if (TryMerge(list))
                {
                    gridControlSettings.RefreshDataSource();
                    return;
                }

                Settings.Clear();
                if (list != null)
                    Settings.AddRange(list);

                gridControlSettings.DataSource = list;
                gridViewSettings.ExpandAllGroups();

                // Group rows have negative handles starting at -1. Starting at -2 leaves the first
                // group open and collapses every other top-level group. For example, with three
                // top-level groups, handles -2 and -3 are collapsed.
                for (int i = 2; i <= gridViewSettings.RowCount || i <= Settings.Count; i++)
                {
                    if (gridViewSettings.GetRowLevel(-i) == 0)
                        gridViewSettings.CollapseGroupRow(-i);
                }
            }
            finally
            {
                IsSettingValueChanged = false;
                gridControlSettings.EndUpdate();
                gridControlSettings.ResumeLayout();
            }
        }
        #endregion

        #region Related Methods
        #region Control & WorkFlow Supporting Members

        /// <summary>
        /// Skipped in the designer and when no board data access exists; otherwise the controls are
        /// set up before the profiles are listed.
        /// </summary>
        private void OrgUserSettingsUC_Load(object sender, EventArgs e)
        {
            try
            {
                if (DesignMode || EIOBoardData.DABoard == null)
                    return;

                HandleControls();
                LoadOrgUserSettingsProfiles();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Rebuilds the profile combo box. A "Default" entry with a null key and precedence 50
        /// always comes first, followed by one entry per returned row in row order. Example: rows
        /// with keys 7 and 9 occupy indexes 1 and 2. Passing 9 selects index 2. Passing -1 matches
        /// every row, so the last one, index 2, wins. Passing null or an unknown key leaves index
        /// 0.
        /// </summary>
        private void LoadOrgUserSettingsProfiles(int? profileSysToSelect = null)
        {
            this.cbProfileToEdit.Items.Clear();

            var defaultProfile = new BDOrgUserSettingsProfile
            {
                OrganizationSys = this.OrganizationSys,
                OrgUserSettingsProfileSys = null,
                Precedence = 50,
                ProfileName = "Default"
            };
            this.cbProfileToEdit.Items.Add(defaultProfile);

            int selectedIndex = 0;
            var ds = EIOBoardData.DABoard.GetOrgUserSettingsProfiles(this.OrganizationSys);
            if (ds != null &&
                ds.Tables != null &&
                ds.Tables.Count > 0 &&
                ds.Tables[0].Rows != null &&
                ds.Tables[0].Rows.Count > 0)
            {
                int i = 1;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    var profile = new BDOrgUserSettingsProfile
                    {
                        OrganizationSys = this.OrganizationSys,
                        OrgUserSettingsProfileSys = (int)row["OrgUserSettingsProfileSys"],
                        Precedence = (int)row["Precedence"],
                        ProfileName = (string)row["ProfileName"]
                    };

                    this.cbProfileToEdit.Items.Add(profile);

                    if (profile.OrgUserSettingsProfileSys.HasValue && profileSysToSelect.HasValue)
                    {
                        if (profile.OrgUserSettingsProfileSys.Value == profileSysToSelect.Value || profileSysToSelect.Value == -1)
                        {
                            selectedIndex = i;
                        }
                    }

                    i++;
                }
            }

            this.cbProfileToEdit.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// The three value columns use each row's own editor. The Locked and Use Organization
        /// columns share one check editor. Rows that are not settings, such as group rows, keep the
        /// column's editor.
        /// </summary>
        private void gridViewSettings_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            try
            {
                if (e.Column == gridColumnOrganizationUserSettingValue
                    || e.Column == gridColumnEIOBoardDefaults
                    || e.Column == gridColumnMySettings)
                {
                    RepositorySettingItem item = gridViewSettings.GetRow(e.RowHandle) as RepositorySettingItem;
                    if (item != null)
                        e.RepositoryItem = item.RepositoryItem;
                }
                else if (e.Column == gridColumnLocked
                    || e.Column == gridColumnUseOrganizationSettingValue)
                    e.RepositoryItem = repositoryItemCheckEdit;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void gridViewSettings_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                // selectedItem becomes null when the focused row is not a setting, such as a group
                // row. The popup handler and the edit handler below rely on this field.
                selectedItem = gridViewSettings.GetRow(e.FocusedRowHandle) as RepositorySettingItem;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void gridViewSettings_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            try
            {
                // Group text may carry a prefix before the first ';'. Only the trimmed part after
                // it is shown, plus any status suffix. For example, "x;Chat" is shown as "Chat"
                // followed by the chat status in brackets.
                GridGroupRowInfo info = e.Info as GridGroupRowInfo;
                int separatorIndex = info.GroupText.IndexOf(';');
                string groupText;
                if (separatorIndex >= 0)
                    groupText = info.GroupText.Substring(separatorIndex + 1).Trim();
                else
                    groupText = info.GroupText;

                groupText += CustomizeParentGroupName(groupText);
                info.GroupText = groupText;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// Builds a bracketed status suffix, but only for the logged-in user's own organization and
        /// only for names not already ending in "]". Names containing "phone" or "tapi" get the
        /// TAPI state, and a name equal to "chat" gets the chat state, both compared in lower case.
        /// Any other name yields an empty string.
        /// </summary>
        protected virtual string CustomizeParentGroupName(string name)
        {
            StringBuilder builder = new StringBuilder();
            if (name != null && EIOBoardData.IsLoggedIn() && EIOBoardData.DABoard.CurrentUser.OrganizationSys == OrganizationSys
                && !name.EndsWith("]"))
            {
                    name = name.ToLower();
                    if (name.Contains("phone") || name.Contains("tapi"))
                    {
                        builder.Append(" [");
                        // TAPI counts as enabled for intranet users when EnableTAPIFromServer is
                        // set, and for other users when EnableTAPI is set. The extension is shown
                        // only in User mode.
                        if (EIOBoardData.IsLoggedIn() &&
                            (EIOBoardData.DABoard.CurrentUser.Intranet &&
                             DACompanySettings.Settings.EnableTAPIFromServer ||
                             !EIOBoardData.DABoard.CurrentUser.Intranet && DACompanySettings.Settings.EnableTAPI))
                        {
                            builder.Append("TAPI is enabled");
                            if (Mode == OrgUserSettingsMode.User)
                            {
                                builder.Append(", your extension is " + EIOBoardData.TapiExt);
                            }
                        }
                        else
                        {
                            builder.Append("TAPI is disabled, contact your administrator");
                        }

                        builder.Append("]");
                    }
                    else if (name.Equals("chat"))
                    {
                        builder.Append(" [");
                        if (EIOBoardData.IsLoggedIn() && !DACompanySettings.Settings.ChatDisabled)
                        {
                            builder.Append(
                                string.Format("Chat is enabled, Server Address: '{0}' and Port: '{1}'",
                                              DACompanySettings.Settings.ChatServer,
                                              DACompanySettings.Settings.ChatServerPort));
                        }
                        else
                        {
                            builder.Append("Chat is disabled, contact your administrator");
                        }

                        builder.Append("]");
                    }
            }
            return builder.ToString();
        }
            
        /// <summary>
        /// Linear search of Settings; returns the first item of that type or null.
        /// </summary>
        protected RepositorySettingItem FindSettingItem(SettingTypes type)
        {
            foreach (RepositorySettingItem item in Settings)
            {
                if (item.SettingType == type)
                    return item;
            }

            return null;
        }
        /// <summary>
        /// Treats the positions 0 to Settings.Count - 1 as data row handles and returns the first
        /// whose row has the given type, or -1 when none does.
        /// </summary>
        protected int FindRowHandle(SettingTypes type)
        {
            RepositorySettingItem item;
            for (int i = 0; i < Settings.Count; i++)
            {
                item = gridViewSettings.GetRow(i) as RepositorySettingItem;
                if (item != null && item.SettingType == type)
                    return i;
            }
            return -1;
        }

        public T GetSettingItemValue<T>(SettingTypes type)
        {
            return GetSettingItemValue<T>(type, default(T), Mode);
        }
        public T GetSettingItemValue<T>(SettingTypes type, T defaultValue)
        {
            return GetSettingItemValue<T>(type, defaultValue, Mode);
        }
        /// <summary>
        /// Reads the organization value in Organization mode and the user value otherwise. A
        /// missing row or a null value returns defaultValue. A stored value of another type makes
        /// the cast throw.
        /// </summary>
        public T GetSettingItemValue<T>(SettingTypes type, T defaultValue, OrgUserSettingsMode mode)
        {
            RepositorySettingItem item = FindSettingItem(type);
            if (item != null)
            {
                object obj = mode == OrgUserSettingsMode.Organization ? item.OrganizationUserSettingValueEx : item.UserSettingValueEx;
                if (obj != null)
                    return (T)obj;
            }

            return defaultValue;
        }
        public bool SetSettingItemValue(SettingTypes type, object value)
        {
            return SetSettingItemValue(type, value, Mode);
        }
        /// <summary>
        /// Writes through the grid cell so that the grid's normal edit path runs. In Organization
        /// mode the Use Organization box is ticked before the value is set. Returns false when no
        /// row has that type.
        /// </summary>
        public bool SetSettingItemValue(SettingTypes type, object value, OrgUserSettingsMode mode)
        {
            int rowHandle = FindRowHandle(type);
            if (rowHandle >= 0)
            {
                if (mode == OrgUserSettingsMode.Organization)
                {
                    gridViewSettings.SetRowCellValue(rowHandle, gridColumnUseOrganizationSettingValue, true);
                    gridViewSettings.SetRowCellValue(rowHandle, gridColumnOrganizationUserSettingValue, value);
                }
                else
                    gridViewSettings.SetRowCellValue(rowHandle, gridColumnMySettings, value);

                return true;
            }

            return false;
        }

        #endregion

        #region Repository ButtonEdit Supporting Members
        private void repositoryItemButtonEditChatSound_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            updateSoundPath(SettingTypes.CHAT_SOUND_PATH, sender, e);
        }

        /// <summary>
        /// The popup is refused when no setting row is focused. Otherwise the property grid edits
        /// the value object for the current mode.
        /// </summary>
        private void repositoryItemPopupContainerEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            try
            {
                if (this.selectedItem == null)
                {
                    e.Cancel = true;
                    return;
                }
                propertyGridControl1.Rows.Clear();

                propertyGridControl1.SelectedObject = Mode == OrgUserSettingsMode.Organization
                    ? this.selectedItem.OrganizationUserSettingValueEx : this.selectedItem.UserSettingValueEx;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void repositoryItemPopupContainerEdit_QueryDisplayText(object sender, QueryDisplayTextEventArgs e)
        {
        }

        /// <summary>
        /// Returns the object edited in the property grid as the new editor value and detaches it
        /// from the grid.
        /// </summary>
        private void repositoryItemPopupContainerEdit_QueryResultValue(object sender, QueryResultValueEventArgs e)
        {
            try
            {
                e.Value = propertyGridControl1.SelectedObject;
                propertyGridControl1.SelectedObject = null;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        #endregion

        #region Other Events
        /// <summary>
        /// Only when this control itself has focus, it sends Tab and then Shift+Tab, moving focus
        /// forward and straight back.
        /// </summary>
        protected void ReFocusCurrentControl(object sender, EventArgs e)
        {
            try
            {
                if (Focused)
                {
                    SendKeys.Send("{TAB}");
                    SendKeys.Send("+{TAB}");
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// In Organization mode, editing a row that does not yet use the organization value ticks
        /// that row's Use Organization box. Any edit marks the settings as changed until the next
        /// load resets the flag.
        /// </summary>
        protected void RepositoryItem_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (selectedItem != null
                    && Mode == OrgUserSettingsMode.Organization
                    && !selectedItem.UseOrganizationSettingValue)
                {
                    gridViewSettings.SetFocusedRowCellValue(gridColumnUseOrganizationSettingValue, true);
                    if (selectedItem.OrganizationUserSettingValue == null)
                        selectedItem.OrganizationUserSettingValueEx = selectedItem.OrganizationUserSettingValueEx;
                }
                IsSettingValueChanged = true;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        #endregion
        #endregion
    }
}
