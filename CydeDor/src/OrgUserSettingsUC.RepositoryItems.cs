/*
 * Fills the DevExpress editors used by the settings grid with their choices (calendars, groups,
 * view modes, user types, toolbar buttons, custom columns and TAPI providers), tracks edits to
 * setting items, and loads and saves the settings. Items added to or removed from the Settings
 * list get value-changing and value-changed handlers attached or detached. Changing values pass
 * through ValidateSettingValue. Changed values set IsSettingValueChanged and go to
 * OnSettingItemValueChanged, which switches off settings that depend on a feature just turned off.
 * The Mode value decides everywhere whether the user side or the organization side of a setting is
 * active, from the columns HandleControls makes editable to the lists SaveSettings builds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using System.ComponentModel;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;


using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;


using CydeDor;
using CydeDor.DataAccess;
using CydeDor.BasicData;
using HelperLibrary;

using GlobalLibrary;
using System.Threading;

namespace CydeDor
{
    public partial class OrgUserSettingsUC : UserControl, UserControls.Administration.IAdministrationTab
    {

        #region Fillers


        /// <summary>
        /// Passes isAll as false to the generic filler, so no "&lt;All&gt;" entry is added here.
        /// When isMyCalendar is set, a "&lt;My Calendar&gt;" pseudo-entry with value -1 is placed
        /// ahead of the calendar headers taken from list.
        /// </summary>
        protected void FillRepositoryItemCalendar(RepositoryItemImageComboBox repItem, List<BDCalendarHeaders> list, bool isMyCalendar)
        {
            FillRepositoryItem<BDCalendarHeaders>(repItem, list, false,
                        isMyCalendar ? new ImageComboBoxItem("<My Calendar>", -1, -1) : null
                        );
        }


        /// <summary>
        /// Builds the pseudo-entries that go ahead of the real groups: "&lt;All&gt;" with value -1
        /// and "&lt;My Friends&gt;" with value -2. The two values differ, so a selected value tells
        /// which pseudo-entry was picked. Either, both or neither may be present, in that order.
        /// </summary>
        protected void FillRepositoryItemGroup(RepositoryItemImageComboBox repItem, List<BDGroup> list, bool isAll, bool isMyFriends)
        {
            List<ImageComboBoxItem> lst = new List<ImageComboBoxItem>();

            if (isAll)
            {
                lst.Add(new ImageComboBoxItem(String.Format("<{0}>", "All"), -1, -1));
            }

            if (isMyFriends)
            {
                lst.Add(new ImageComboBoxItem(String.Format("<{0}>", "My Friends"), -2, -1));
            }
            FillRepositoryItem<BDGroup>(repItem, list, false, lst.ToArray());
        }

        /// <summary>
        /// Each entry's value is the DefaultViewsMode member cast to int, so the editor's value
        /// maps straight back to the enum. List is null, so only these six fixed entries are added,
        /// and IBasicData only satisfies the generic parameter.
        /// </summary>
        protected void FillRepositoryItemDefaultViews(RepositoryItemImageComboBox repItem)
        {
            List<ImageComboBoxItem> list = new List<ImageComboBoxItem>();

            list.Add(new ImageComboBoxItem("Standard", (int)DefaultViewsMode.Standard, -1));
            list.Add(new ImageComboBoxItem("Mini", (int)DefaultViewsMode.Mini, -1));
            list.Add(new ImageComboBoxItem("Customers", (int)DefaultViewsMode.Customer, -1));
            list.Add(new ImageComboBoxItem("Resources", (int)DefaultViewsMode.Resource, -1));
            list.Add(new ImageComboBoxItem("Guests", (int)DefaultViewsMode.Guest, -1));
            list.Add(new ImageComboBoxItem("Work List", (int)DefaultViewsMode.WorkList, -1));

            FillRepositoryItem<IBasicData>(repItem, null, false, list.ToArray());
        }


        /// <summary>
        /// Looks up the current organization by OrganizationSys. If no organization is found, the
        /// null-conditional gives null, and the comparison with true yields false.
        /// </summary>
        private bool IsHealthcare => DAOrganization.CurrentObject.ItemBySys(OrganizationSys)?.Healthcare == true;
        

        /// <summary>
        /// "&lt;All&gt;" (value -1) and Employee are always offered. Caregiver is added only when
        /// the current organization is marked Healthcare.
        /// </summary>
        protected void FillRepositoryItemUserTypes(RepositoryItemImageComboBox repItem)
        {
            List<ImageComboBoxItem> list = new List<ImageComboBoxItem>();

            list.Add(new ImageComboBoxItem("<All>", -1, -1));
            list.Add(new ImageComboBoxItem(UserTypes.Employee.ToString(), (int)UserTypes.Employee, -1));
            if(IsHealthcare)
            {
                list.Add(new ImageComboBoxItem(UserTypes.Caregiver.ToString(), (int)UserTypes.Caregiver, -1));
            }

            FillRepositoryItem<IBasicData>(repItem, null, false, list.ToArray());
        }

        /// <summary>
        /// Offers only toolbar items that are both ShowInToolBar and Available, using the item Type
        /// as the checked value. BeginUpdate and EndUpdate sit in try/finally so the editor's
        /// update lock is released even if filling throws.
        /// </summary>
        protected void FillRepositoryItemToolbarButtons(RepositoryItemCheckedComboBoxEdit repItem)
        {
            List<ToolStripItemClass> list = ToolStripItemClass.Items;

            try
            {
                repItem.BeginUpdate();
                repItem.Items.Clear();
                foreach (ToolStripItemClass item in list)
                {
                    if (item.ShowInToolBar && item.Available)
                    {
                        repItem.Items.Add(item.Type, item.Text);
                    }
                }
            }
            finally
            {
                repItem.EndUpdate();
            }
        }

        /// <summary>
        /// Same item set as FillRepositoryItemToolbarButtons, but six item types are listed
        /// disabled, so they show without their check state being changeable.
        /// </summary>
        protected void FillRepositoryItemToolbarShowHideButtons(RepositoryItemCheckedComboBoxEdit repItem)
        {
            int index;
            List<ToolStripItemClass> list = ToolStripItemClass.Items;

            try
            {
                repItem.BeginUpdate();
                repItem.Items.Clear();
                foreach (ToolStripItemClass item in list)
                {
                    if (item.ShowInToolBar && item.Available)
                    {
                        // Add returns the new item's position, which is used just below to reach
                        // that exact item and disable it.
                        index = repItem.Items.Add(item.Type, item.Text);

                        if (item.Type == ToolStripItemType.AppointmentsControls
                            || item.Type == ToolStripItemType.DataZoomControls
                            || item.Type == ToolStripItemType.Print
                            || item.Type == ToolStripItemType.LabelSorting
                            || item.Type == ToolStripItemType.FindSearch
                            || item.Type == ToolStripItemType.SwitchField)
                        {
                            repItem.Items[index].Enabled = false;
                        }
                    }
                }
            }
            finally
            {
                repItem.EndUpdate();
            }
        }

        /// <summary>
        /// Combines the columns beneath the Appointment and InfoMessage categories. Union drops
        /// duplicates by the type's default equality. The result is sorted by ColumnName, narrowed
        /// by FilterList with NotDefault, and then kept only where IsVisibleInSettingsForm(false)
        /// holds. Each checked value is the column's CustomColumnSys.
        /// </summary>
        protected void FillRepositoryItemStandardViewColumns(RepositoryItemCheckedComboBoxEdit repItem)
        {
            try
            {
                repItem.BeginUpdate();
                repItem.Items.Clear();

                foreach (BDCustomColumns col in CydeDor.DataAccess.DACustomColumns.FilterList(
                    Enumerable.Union(
                        CydeDor.DataAccess.DACustomColumns.GetColumnsRecursiveBeneathCategory(bdColumnCategories, bdCustomColumns, ColumnCategorySystems.Appointment),
                        CydeDor.DataAccess.DACustomColumns.GetColumnsRecursiveBeneathCategory(bdColumnCategories, bdCustomColumns, ColumnCategorySystems.InfoMessage)
                        ).OrderBy(x => x.ColumnName).ToList(), UserTypeBitLegendModes.NotDefault))
                {
                    if (col.IsVisibleInSettingsForm(false))
                    {
                        repItem.Items.Add(col.CustomColumnSys, col.ColumnName);
                    }
                }
            }
            finally
            {
                repItem.EndUpdate();
            }
        }

        /// <summary>
        /// Lists every column beneath the Employee category, sorted by name, with no visibility
        /// filter, unlike the standard-view filler.
        /// </summary>
        protected void FillRepositoryItemResourceViewColumns(RepositoryItemCheckedComboBoxEdit repItem)
        {
            try
            {
                repItem.BeginUpdate();
                repItem.Items.Clear();
                foreach (BDCustomColumns col in CydeDor.DataAccess.DACustomColumns.GetColumnsRecursiveBeneathCategory(bdColumnCategories, bdCustomColumns, ColumnCategorySystems.Employee).OrderBy(x => x.ColumnName).ToList())
                {
                    repItem.Items.Add(col.CustomColumnSys, col.ColumnName);
                }
            }
            finally
            {
                repItem.EndUpdate();
            }
        }

        /// <summary>
        /// Lists every column beneath the WorkList category, sorted by name and unfiltered. The
        /// value is CustomColumnSys and the caption is ColumnName.
        /// </summary>
        protected void FillRepositoryItemWorkListViewColumns(RepositoryItemCheckedComboBoxEdit repItem)
        {
            try
            {
                repItem.BeginUpdate();
                repItem.Items.Clear();
                foreach (BDCustomColumns col in CydeDor.DataAccess.DACustomColumns.GetColumnsRecursiveBeneathCategory(bdColumnCategories, bdCustomColumns, ColumnCategorySystems.WorkList).OrderBy(x => x.ColumnName).ToList())
                {
                    repItem.Items.Add(col.CustomColumnSys, col.ColumnName);
                }

            }
            finally
            {
                repItem.EndUpdate();
            }
        }

        /// <summary>
        /// Starts from the same sorted union of Appointment and InfoMessage columns as the standard
        /// view. A column is offered when it has the Standard bit in UserTypeBitLegend, is both
        /// system and virtual, and its MappedColumnName is not one of the five excluded names. Any
        /// other column is offered only if dtQuestions holds a row with its CustomColumnSys.
        /// </summary>
        protected void FillRepositoryItemGuestViewColumns(RepositoryItemCheckedComboBoxEdit repItem)
        {
            try
            {
                repItem.BeginUpdate();
                repItem.Items.Clear();
                string[] arrMappedColumnName = new string[] { "GroupList", "ImageSys", "LocationName", "LastNameFirstName", "PhoneStatus" };

                //with standard columns:
                List<BDCustomColumns> list = Enumerable.Union(
                                                CydeDor.DataAccess.DACustomColumns.GetColumnsRecursiveBeneathCategory(bdColumnCategories, bdCustomColumns, ColumnCategorySystems.Appointment),
                                                CydeDor.DataAccess.DACustomColumns.GetColumnsRecursiveBeneathCategory(bdColumnCategories, bdCustomColumns, ColumnCategorySystems.InfoMessage)
                                                ).OrderBy(x => x.ColumnName).ToList();
                int indexx = 0;
                foreach (BDCustomColumns col in list)
                {
                    // All four tests must hold. For example, a system, virtual Standard column
                    // whose MappedColumnName is "PhoneStatus" fails the last test and falls
                    // through to the dtQuestions lookup.
                    if (((col.UserTypeBitLegend & (int)UserTypeBitLegendModes.Standard) == (int)UserTypeBitLegendModes.Standard)
                        && col.IsSystem
                        && col.IsVirtual
                        && Array.IndexOf(arrMappedColumnName, col.MappedColumnName) == -1)
                    {
                        repItem.Items.Add(col.CustomColumnSys, col.ColumnName);
                    }
                    else
                    {
                        // DataTable.Select throws when its filter names a column the table lacks,
                        // so the lookup runs only when dtQuestions has a CustomColumnSys column.
                        // Otherwise the column is simply not offered.
                        if (dtQuestions.Columns.Contains(nameof(BDCustomColumns.CustomColumnSys)))
                        {
                            // Builds a filter such as "CustomColumnSys = 42". Any matching row is
                            // enough to add the column.
                            if (dtQuestions.Select(
                                $"{nameof(BDCustomColumns.CustomColumnSys)} = {col.CustomColumnSys}").Length > 0)
                            {
                                repItem.Items.Add(col.CustomColumnSys, col.ColumnName);
                            }
                        }
                    }
                    indexx++;
                }

            }
            finally
            {
                repItem.EndUpdate();
            }
        }

        /// <summary>
        /// Provider names are read only when EIOBoardData.Is32Bit is true. Otherwise the combo box
        /// is left cleared and empty.
        /// </summary>
        protected void FillRepositoryItemComboBoxTAPIProviders(RepositoryItemComboBox repItem)
        {
            try
            {
                repItem.BeginUpdate();
                repItem.Items.Clear();

                if (EIOBoardData.Is32Bit)
                {
                    GlobalTAPI.TAPI tapi = new GlobalTAPI.TAPI();
                    foreach (string strName in tapi.GetTAPIProvidersNames())
                    {
                        repItem.Items.Add(strName);
                    }

                    // The TAPI object is shut down once the names are copied into the editor.
                    tapi.Shutdown();
                }

            }
            finally
            {
                repItem.EndUpdate();
            }
        }



        /// <summary>
        /// Shared filler for image combo boxes. It returns silently when repItem is null. Entries
        /// are added in a fixed order: "&lt;All&gt;" (when isAll is set), then extraList, then one
        /// entry per list element. Each element is cast to IBasicData and shown by Name with Sys as
        /// its value. A T that does not implement IBasicData throws InvalidCastException at the
        /// cast.
        /// </summary>
        protected void FillRepositoryItem<T>(RepositoryItemImageComboBox repItem, List<T> list, bool isAll, params ImageComboBoxItem[] extraList)
        {
            if (repItem == null)
            {
                return;
            }
            try
            {
                repItem.BeginUpdate();

                // An image list that is already assigned is kept. imgListEmpty is attached only
                // when none is set.
                if (repItem.SmallImages == null)
                {
                    repItem.SmallImages = imgListEmpty;
                }

                // Clearing first makes repeated calls replace the entries rather than append to
                // them.
                repItem.Items.Clear();

                if (isAll)
                {
                    repItem.Items.Add(new ImageComboBoxItem("<All>", -1, -1));
                }

                if (extraList != null)
                {
                    repItem.Items.AddRange(extraList);
                }


                if (list != null)
                {
                    foreach (T item in list)
                    {
                        IBasicData data = (IBasicData)item;
                        repItem.Items.Add(new ImageComboBoxItem(data.Name, data.Sys, -1));
                    }
                }

            }
            finally
            {
                repItem.EndUpdate();
            }
        }

        /// <summary>
        /// Lookup-edit counterpart of the filler. The Sys and Name columns are created only on the
        /// first call, when the editor has no columns, so later calls don't duplicate them. The
        /// data source is a new list with extraList elements first, then list. A null list or null
        /// extraList contributes nothing.
        /// </summary>
        protected void FillRepositoryItem<T>(RepositoryItemLookUpEdit repItem, List<T> list, params T[] extraList)
        {
            if (repItem == null)
            {
                return;
            }
            try
            {
                repItem.BeginUpdate();

                if (repItem.Columns.Count == 0)
                {
                    repItem.Columns.Add(new LookUpColumnInfo("Sys", "Sys", 100));
                    // Sys stays among the lookup columns but is hidden, so only Name is displayed
                    // in the dropdown.
                    repItem.Columns[0].Visible = false;

                    repItem.Columns.Add(new LookUpColumnInfo("Name", "Name", 100));
                }

                List<T> newList = new List<T>();

                if (extraList != null)
                {
                    newList.AddRange(extraList);
                }

                if (list != null)
                {
                    newList.AddRange(list);
                }


                repItem.DataSource = newList;



            }
            finally
            {
                repItem.EndUpdate();
            }
        }

        #endregion


        #region Events

        /// <summary>
        /// Detaches the handlers from an item leaving the Settings list, so a removed item no
        /// longer marks this control as changed.
        /// </summary>
        protected virtual void Settings_ItemRemoved(ArrayListEventArgs<RepositorySettingItem> e)
        {
            UnsubscribeEvents(e.Item);
        }

        /// <summary>
        /// Attaches handlers to each item inserted into the Settings list. Each insert adds one set
        /// of handlers, and each removal takes one set away.
        /// </summary>
        protected virtual void Settings_ItemInserted(ArrayListEventArgs<RepositorySettingItem> e)
        {
            SubscribeEvents(e.Item);
        }


        /// <summary>
        /// A null item is ignored. Both the organization-side and the user-side changing and
        /// changed events are hooked, and the Mode checks in the handlers decide which side counts.
        /// </summary>
        protected virtual void SubscribeEvents(ISettingItem itm)
        {
            if (itm == null)
            {
                return;
            }


            itm.OrganizationUserSettingValueChanging += Itm_OrganizationUserSettingValueChanging;
            itm.OrganizationUserSettingValueChanged += Itm_OrganizationUserSettingValueChanged;

            itm.UserSettingValueChanging += Itm_UserSettingValueChanging;
            itm.UserSettingValueChanged += Itm_UserSettingValueChanged;
        }

        protected virtual void UnsubscribeEvents(ISettingItem itm)
        {
            if (itm == null)
            {
                return;
            }


            itm.OrganizationUserSettingValueChanging -= Itm_OrganizationUserSettingValueChanging;
            itm.OrganizationUserSettingValueChanged -= Itm_OrganizationUserSettingValueChanged;

            itm.UserSettingValueChanging -= Itm_UserSettingValueChanging;
            itm.UserSettingValueChanged -= Itm_UserSettingValueChanged;
        }




        /// <summary>
        /// User-side changes count only in User mode. They are then cascaded to dependent settings
        /// and mark the control as having unsaved changes, which HandleControls uses to enable Save
        /// and Cancel.
        /// </summary>
        protected virtual void Itm_UserSettingValueChanged(object sender, EventArgs e)
        {
            if (Mode == OrgUserSettingsMode.User)
            {
                OnSettingItemValueChanged(sender as ISettingItem);
                IsSettingValueChanged = true;
            }
        }

        /// <summary>
        /// Validates the proposed user-side value, with isOrgValue false. Validation can cancel the
        /// change through e.
        /// </summary>
        protected virtual void Itm_UserSettingValueChanging(object sender, CancelEventArgs<string> e)
        {
            ValidateSettingValue((ISettingItem)sender, e, false);
        }



        /// <summary>
        /// In Organization mode, editing a deployable value while the selected row does not yet use
        /// the organization value ticks the focused row's UseOrganizationSettingValue cell.
        /// SaveSettings would otherwise route the changed item to the delete list instead of the
        /// insert/update list.
        /// </summary>
        protected virtual void Itm_OrganizationUserSettingValueChanged(object sender, EventArgs e)
        {
            if(selectedItem != null && Mode == OrgUserSettingsMode.Organization && selectedItem.UseOrganizationSettingValue == false)
            {
                gridViewSettings.SetFocusedRowCellValue(gridColumnUseOrganizationSettingValue, true);
            }
            if (Mode == OrgUserSettingsMode.Organization)
            {
                OnSettingItemValueChanged(sender as ISettingItem);
                IsSettingValueChanged = true;
            }
        }

        /// <summary>
        /// Validates the proposed organization-side value, with isOrgValue true.
        /// </summary>
        protected virtual void Itm_OrganizationUserSettingValueChanging(object sender, CancelEventArgs<string> e)
        {
            ValidateSettingValue((ISettingItem)sender, e, true);
        }


        /// <summary>
        /// Returns what SettingsManager decides. If validation throws, the change is cancelled
        /// through e, the exception is shown in a message box and false is returned, so the
        /// exception never reaches the editor.
        /// </summary>
        public static bool ValidateSettingValue(ISettingItem itm, CancelEventArgs<string> e, bool isOrgValue)
        {
            try
            {
                return SettingsManager.ValidateSettingValue(itm, e, isOrgValue);

            }
            catch (Exception ex)
            {
                e.Cancel = true;
                AdvMessageBoxExt.Show(ex);
                return false;
            }
        }


        /// <summary>
        /// Cascades using the control's current Mode.
        /// </summary>
        protected virtual void OnSettingItemValueChanged(ISettingItem itm)
        {
            OnSettingItemValueChanged(itm, Mode);
        }
        
        /// <summary>
        /// Reads the organization or user value of the changed item, depending on mode. Each case
        /// turns off the settings that depend on a feature, writing to the same side. For example,
        /// setting EnableCalendarReminder to false also sets PlaySoundWhenCalendarReminderIsShown
        /// to false. Turning a feature back on restores nothing, and setting types without a case
        /// are left alone.
        /// </summary>
        protected virtual void OnSettingItemValueChanged(ISettingItem itm, OrgUserSettingsMode mode)
        {
            object objValue = (mode == OrgUserSettingsMode.Organization) ?
                itm.OrganizationUserSettingValueEx : itm.UserSettingValueEx;


            switch (itm.SettingType)
            {

                // Choosing Android switches off four dependent settings: calendar banners and
                // three EIO board clock options.
                case SettingTypes.SynchronizationInterface:
                    {
                        if ((SynchronizationInterface)objValue == SynchronizationInterface.Android)
                        {
                            SetSettingItemValue(SettingTypes.CalendarBannersOnlyOnAndroid, false, mode);
                            
                            SetSettingItemValue(SettingTypes.EnableEIOBoard24HourClock, false, mode);
                            SetSettingItemValue(SettingTypes.ShowEIOBoard24HourClock, false, mode);
                            SetSettingItemValue(SettingTypes.ShowEIOBoard1stTimeDigitOption, false, mode);
                        }

                    }
                    break;

                // Disabling the daily default hours also sets DailyDefaultHoursHours to false.
                case SettingTypes.DailyDefaultHoursEnabled:
                    {
                        if ((bool)objValue == false)
                        {
                            SetSettingItemValue(SettingTypes.DailyDefaultHoursHours, false, mode);
                        }
                    }
                    break;
                    
                case SettingTypes.EnableCalendarReminder:
                    {
                        if ((bool)objValue == false)
                        {
                            SetSettingItemValue(SettingTypes.PlaySoundWhenCalendarReminderIsShown, false, mode);
                        }
                    }
                    break;
                    
                case SettingTypes.EnableAlertMessageReminder:
                    {
                        if ((bool)objValue == false)
                        {
                            SetSettingItemValue(SettingTypes.PlaySoundWhenAlertMessageReminderIsShown, false, mode);
                        }
                    }
                    break;
                    
                case SettingTypes.EnableTaskListReminder:
                    {
                        if ((bool)objValue == false)
                        {
                            SetSettingItemValue(SettingTypes.PlaySoundWhenTaskListReminderIsShown, false, mode);
                        }
                    }
                    break;
                    
                case SettingTypes.EnableGeneralMessageReminder:
                    {
                        if ((bool)objValue == false)
                        {
                            SetSettingItemValue(SettingTypes.PlaySoundWhenGeneralMessageReminderIsShown, false, mode);
                        }
                    }
                    break;
                    
                case SettingTypes.EnableMyNotePadReminder:
                    {
                        if ((bool)objValue == false)
                        {
                            SetSettingItemValue(SettingTypes.PlaySoundWhenMyNotePadReminderIsShown, false, mode);
                        }
                    }
                    break;

                case SettingTypes.EnableInfoMessageReminder:
                    {
                        if ((bool)objValue == false)
                        {
                            SetSettingItemValue(SettingTypes.PlaySoundWhenInfoMessageReminderIsShown, false, mode);
                        }
                    }
                    break;

                case SettingTypes.EnableWorkListReminder:
                    {
                        if ((bool)objValue == false)
                        {
                            SetSettingItemValue(SettingTypes.PlaySoundWhenWorkListReminderIsShown, false, mode);
                        }
                    }
                    break;

                // Turning off the countdown timer also turns off showing its notifications on top.
                case SettingTypes.EnableOnScreenCountdownTimer:
                    {
                        if ((bool)objValue == false)
                        {
                            SetSettingItemValue(SettingTypes.DisplayNotificationsOnTopForOnScreenCountdownTimer, false, mode);
                        }
                    }
                    break;

            }

        }

        #endregion


        #region Methods

        /// <summary>
        /// Sets which grid columns are editable and which buttons are visible for the current Mode.
        /// In Organization mode the deployable, locked and use-organization columns are editable
        /// and My Current Setting is read-only. In User mode it is the other way round, and the
        /// organization-only columns and buttons are hidden. Save and Cancel are enabled only while
        /// there are unsaved changes. The profile buttons are enabled only when an entry after the
        /// first is selected in cbProfileToEdit.
        /// </summary>
        protected virtual void HandleControls()
        {
            if (Mode == OrgUserSettingsMode.Organization)
            {
                gridColumnMySettings.OptionsColumn.ReadOnly = true;
                gridColumnMySettings.OptionsColumn.AllowEdit = false;
                gridColumnMySettings.Caption = "My Current Setting";

                gridColumnLocked.OptionsColumn.ReadOnly = false;
                gridColumnLocked.OptionsColumn.AllowEdit = true;

                gridColumnOrganizationUserSettingValue.OptionsColumn.ReadOnly = false;
                gridColumnOrganizationUserSettingValue.OptionsColumn.AllowEdit = true;
                gridColumnOrganizationUserSettingValue.Caption = "Deployable Setting";

                gridColumnUseOrganizationSettingValue.OptionsColumn.ReadOnly = false;
                gridColumnUseOrganizationSettingValue.OptionsColumn.AllowEdit = true;

                gridColumnEIOBoardDefaults.Visible = gridColumnUseOrganizationSettingValue.Visible = true;
                buttonCancel.Visible = buttonSave.Visible = true;

                // Leaving Fill docking and anchoring to all four sides keeps the grid's designed
                // bounds while it still stretches with the control, leaving room for the
                // Organization-mode buttons.
                if (gridControlSettings.Dock != DockStyle.None)
                {
                    gridControlSettings.Dock = DockStyle.None;
                    gridControlSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                }

                buttonApplyAllMySettings.Visible = buttonApplyAllEBSettings.Visible = true;
            }
            else
            {
                gridColumnMySettings.OptionsColumn.ReadOnly = false;
                gridColumnMySettings.OptionsColumn.AllowEdit = true;
                gridColumnMySettings.Caption = "My Current Setting";

                gridColumnLocked.OptionsColumn.ReadOnly = true;
                gridColumnLocked.OptionsColumn.AllowEdit = false;

                gridColumnOrganizationUserSettingValue.OptionsColumn.ReadOnly = true;
                gridColumnOrganizationUserSettingValue.OptionsColumn.AllowEdit = false;
                gridColumnOrganizationUserSettingValue.Caption = "Organization Setting";

                gridColumnEIOBoardDefaults.Visible = gridColumnUseOrganizationSettingValue.Visible = false;
                buttonCancel.Visible = buttonSave.Visible = false;

                // User mode hides those buttons, so the grid fills the whole control.
                if (gridControlSettings.Dock != DockStyle.Fill)
                {
                    gridControlSettings.Dock = DockStyle.Fill;
                }

                buttonApplyAllMySettings.Visible = buttonApplyAllEBSettings.Visible = false;
            }


            buttonSave.Enabled = buttonCancel.Enabled = IsSettingValueChanged;

            if (cbProfileToEdit.SelectedIndex > 0)
            {
                this.btnDeleteProfile.Enabled = true;
                this.btnEditProfile.Enabled = true;
                this.btnAssignProfile.Enabled = true;
            }
            else
            {
                this.btnDeleteProfile.Enabled = false;
                this.btnEditProfile.Enabled = false;
                this.btnAssignProfile.Enabled = false;
            }
        }

        /// <summary>
        /// Safe to call from any thread: off the UI thread it queues itself with BeginInvoke and
        /// returns at once, so loading starts later. A load already running is cancelled and
        /// awaited before a new one starts.
        /// </summary>
        public virtual void LoadSettings()
        {

            if (InvokeRequired)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(LoadSettings));
                return;
            }


            // Requests cancellation and polls until the worker stops. The wait is abandoned if the
            // control is disposed or hidden, so no new load starts in that case.
            while (bwLoader.IsBusy)
            {
                if (IsDisposed || !Visible)
                {
                    return;
                }


                if (!bwLoader.CancellationPending)
                {
                    bwLoader.CancelAsync();
                }

                // BackgroundWorker reports completion through the UI thread's message queue.
                // Pumping messages here lets the worker finish; without it IsBusy could stay true
                // and this loop would not end.
                Application.DoEvents();
                Thread.Sleep(10);
            }


            // The control may have been disposed while messages were pumped, so it is checked
            // again before the worker starts.
            if (IsDisposed)
            {
                return;
            }

            bwLoader.RunWorkerAsync();
            UseWaitCursor = true;

        }

        /// <summary>
        /// In User mode, registry-backed items are written first and the notification settings are
        /// saved when logged in. When logged in, database-backed items are then sorted by the Mode
        /// side: changed items go to lstTrue. In Organization mode, a changed item whose
        /// UseOrganizationSettingValue is off goes to lstFalse instead. Without a login only
        /// registry items are saved, yet the unsaved-changes flag is still cleared.
        /// </summary>
        public virtual void SaveSettings()
        {
            ArrayList<ISettingItemDB> lstTrue = new ArrayList<ISettingItemDB>();
            ArrayList<ISettingItemDB> lstFalse = new ArrayList<ISettingItemDB>();


            //Save Registry Settings
            if (Mode == OrgUserSettingsMode.User)
            {
                foreach (RepositorySettingItem item in Settings)
                {
                    //Try registry
                    ISettingItemRegistry itmRegistry = item.SettingItem as ISettingItemRegistry;
                    if (itmRegistry != null)
                    {
                        //DONT REMOVE:
                        SettingsManager.SetUserSettingValueEx(itmRegistry.SettingType, itmRegistry.UserSettingValueEx);
                        // Every registry item's user value is pushed into SettingsManager, but
                        // only items whose user value changed are saved.
                        if (itmRegistry.UserValueChanged)
                        {
                            itmRegistry.Save(true);
                        }
                    }
                }

                if (EIOBoardData.IsLoggedIn())
                {
                    notificationManagementUC.Save();
                }
            }




            if (EIOBoardData.IsLoggedIn())
            {
                foreach (RepositorySettingItem item in Settings)
                {
                    //Try db
                    ISettingItemDB itmDB = item.SettingItem as ISettingItemDB;
                    if (itmDB != null)
                    {

                        if (Mode == OrgUserSettingsMode.User)
                        {
                            //DONT REMOVE:
                            SettingsManager.SetUserSettingValueEx(itmDB.SettingType, itmDB.UserSettingValueEx);
                        }


                        // A custom-columns item is stored with its companion
                        // CustomColumnsSettingItem, and both go into the same list so they are
                        // written or deleted together.
                        if (item is CustomColumnsRepositorySettingItem)
                        {
                            //Repository items
                            CustomColumnsRepositorySettingItem ccItem = ((CustomColumnsRepositorySettingItem)item);
                            
                            // For custom-columns items the user-side test reads the repository
                            // item's UserValueChanged, not the database item's.
                            if (Mode == OrgUserSettingsMode.User && ccItem.UserValueChanged)
                            {
                                lstTrue.Add(itmDB);
                                lstTrue.Add(ccItem.CustomColumnsSettingItem);
                            }
                            else if (Mode == OrgUserSettingsMode.Organization && itmDB.OrganizationValueChanged)
                            {
                                if (item.UseOrganizationSettingValue)
                                {
                                    lstTrue.Add(itmDB);
                                    lstTrue.Add(ccItem.CustomColumnsSettingItem);
                                }
                                else
                                {
                                    lstFalse.Add(itmDB);
                                    lstFalse.Add(ccItem.CustomColumnsSettingItem);
                                }
                            }

                        }
                        else
                        {
                            // Items whose relevant side did not change go into neither list and
                            // are left as stored.
                            if (Mode == OrgUserSettingsMode.User && itmDB.UserValueChanged)
                            {
                                lstTrue.Add(itmDB);
                            }
                            else if (Mode == OrgUserSettingsMode.Organization && itmDB.OrganizationValueChanged)
                            {
                                if (item.UseOrganizationSettingValue)
                                {
                                    lstTrue.Add(itmDB);
                                }
                                else
                                {
                                    lstFalse.Add(itmDB);
                                }
                            }
                        }

                    }
                }

                // User-side database values were already pushed into SettingsManager during the
                // loop, so one SaveUserSettings call writes them.
                if (Mode == OrgUserSettingsMode.User)
                {
                    SettingsManager.SaveUserSettings();
                }
                else
                {
                    // Deletes the rows that no longer use the organization value before inserting
                    // or updating the rest, both for the current organization and profile.
                    EIOBoardData.DABoard.DeleteOrganizationUserSetting(OrganizationSys, OrgUserSettingsProfileSys, lstFalse.ToArray());
                    EIOBoardData.DABoard.InsertUpdateOrganizationUserSetting(OrganizationSys, OrgUserSettingsProfileSys, lstTrue.ToArray());
                }
                // Refreshes the shared board cache once the writes have been issued.
                EIOBoardData.DABoard.RefreshCacheAsync();
            }

            // Clearing the flag lets the next HandleControls disable Save and Cancel.
            IsSettingValueChanged = false;

        }


        #endregion


        #region BWLoader

        /// <summary>
        /// Progress reports from bwLoader are accepted and ignored.
        /// </summary>
        protected virtual void bwLoader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        #endregion

    }
}
