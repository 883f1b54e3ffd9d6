/*
 * Lists an organization's saved filters and lets the user create, edit, cancel and delete them;
 * for each data type a filter either takes all items or a checked subset. A BackgroundWorker
 * fetches every lookup list in one server call, and OnDataLoaded then fills the filter list, whose
 * selection feeds cbFilterDataType_SelectedIndexChanged to set the "all items" box and the checked
 * list. The mode field decides whether handlers read the loaded lists or the working copies
 * (currentFilter and its detail and custom column lists), which ItemCheck and
 * chkAllItems_CheckedChanged change until Save or Update sends them. Data-change events and
 * OrganizationSys changes route through InitiateData, which starts the worker or asks it to run
 * again.
 */
#region . Using .

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using CydeDor.UserControls.Administration;
using HelperLibrary;
using System.Security.Permissions;

#endregion

namespace CydeDor.Forms.Administration.AdministrationUC
{
    public partial class FiltersUC : UserControl, IAdministrationTab
    {
        #region . Variables .

        /// <summary>
        /// -1 means no organization yet; the setter ignores -1, so once an organization is set it
        /// cannot be cleared back to -1 through the property.
        /// </summary>
        private int organizationSys = -1;
        public int OrganizationSys
        {
            get { return organizationSys; }
            set
            {
                // Assigning -1 or the current value returns at once, so repeated assignments of
                // the same organization do not start another load.
                if (value == -1 || value == organizationSys)
                    return;

                // Loads at once only when the control is visible or already had an organization.
                // Example: hidden control, first set to 5, only stores 5 and FiltersUC_Load starts
                // the load later; a later set to 7 reloads because organizationSys is no longer
                // -1.
                if (this.Visible || organizationSys != -1)
                {
                    // A pending New or Edit is cancelled through the Cancel branch of
                    // buttonDelete_Click before switching, so a working copy built for one
                    // organization is not left active for the next one.
                    if (mode != EditingMode.Normal)
                        buttonDelete_Click(this, EventArgs.Empty);

                    organizationSys = value;

                    InitiateData();
                }
                else
                {
                    organizationSys = value;
                }
            }
        }

        /// <summary>
        /// Set on the UI thread by InitiateData while the worker is busy; the do-while in
        /// bwLoadFilters_DoWork tests it after each fetch and fetches again when it is true.
        /// </summary>
        private bool rerunBWLoadFilters = false;

        /// <summary>
        /// Normal means browsing the loaded lists; New and Edit mean working on currentFilter and
        /// its copies. Most handlers pick their data source by this value, so it must be changed
        /// before the refresh calls that follow it.
        /// </summary>
        private CydeDor.UserControls.Administration.EditingMode mode = EditingMode.Normal;
        public bool IsEditing
        {
            get { return mode != EditingMode.Normal; }
        }

        /// <summary>
        /// Hides the base property, so only calls made through a FiltersUC reference reach this
        /// setter; it also sets the wait cursor on a parent AdministrationForm and this control's
        /// own Cursor.
        /// </summary>
        public new bool UseWaitCursor
        {
            get { return base.UseWaitCursor; }
            set
            {
                base.UseWaitCursor = value;

                if (ParentForm != null && ParentForm is AdministrationForm)
                    ((AdministrationForm)ParentForm).UseWaitCursor = value;

                Cursor = value ? Cursors.WaitCursor : Cursors.Default;
            }
        }

        /// <summary>
        /// Sys values remembered so that selection in the filter list, the custom column combo and
        /// the checked list can be restored after they are refilled; -1 means nothing to restore.
        /// </summary>
        private int lastSelectedOrganizationFilterSys = -1;
        private int lastSelectedCustomColumnSys = -1;
        private int lastSelectedDataSys = -1;

        /// <summary>
        /// Server state as last loaded; bwLoadFilters_DoWork replaces these lists whole on each run
        /// rather than updating them.
        /// </summary>
        private List<BDOrganizationFilter> filterList = new List<BDOrganizationFilter>();
        private List<BDOrganizationFilterDetail> filterDetailList = new List<BDOrganizationFilterDetail>();


        /// <summary>
        /// One source list per filter data type, chosen by FillCheckedListBox(FilterDataTypes, ...)
        /// to fill the checked list.
        /// </summary>
        private List<BDStatus> statusList = new List<BDStatus>();
        private List<BDLocation> locationList = new List<BDLocation>();
        private List<BDAccount> accountList = new List<BDAccount>();
        private List<BDCustomColumns> customColumnsList = new List<BDCustomColumns>();
        private List<BDCustomColumnOptions> customColumnOptionsList = new List<BDCustomColumnOptions>();
        private List<BDResource> resourceList = new List<BDResource>();
        /// <summary>
        /// Holds the resources whose ResourceSys is zero or below, split off from the same server
        /// result as resourceList.
        /// </summary>
        private List<BDResource> resourceTypeList = new List<BDResource>();
        private List<BDNoteOption> noteOptionList = new List<BDNoteOption>();
        private List<BDGroup> groupList = new List<BDGroup>();


        /// <summary>
        /// Loaded per-filter, per-column rows holding AllCustomColumnOptions; buttonEdit_Click
        /// copies the matching values into currentfilterCustomColumnList.
        /// </summary>
        private List<BDOrganizationFilterCustomColumn> filterCustomColumnList = new List<BDOrganizationFilterCustomColumn>();

        /// <summary>
        /// Working copies used only in New and Edit mode; ItemCheck, chkAllItems_CheckedChanged and
        /// ValidateCheckedCustomColumns write into them, and Save or Update sends them to the
        /// server.
        /// </summary>
        private BDOrganizationFilter currentFilter;
        private List<BDOrganizationFilterDetail> currentfilterDetailList = new List<BDOrganizationFilterDetail>();
        private List<BDOrganizationFilterCustomColumn> currentfilterCustomColumnList = new List<BDOrganizationFilterCustomColumn>();

        /// <summary>
        /// Category tree used in bwLoadFilters_DoWork to keep only the custom columns that sit
        /// beneath the two setting categories.
        /// </summary>
        private List<BDColumnCategories> columnCategories = new List<BDColumnCategories>();

        #endregion

        #region . Constructors .

        /// <summary>
        /// Builds the controls, then, outside the designer and only when settings exist, fills the
        /// type combo and subscribes to the data-access change events.
        /// </summary>
        public FiltersUC()
        {
            InitializeComponent();

            // In the designer or without DASettings the control keeps only what
            // InitializeComponent set up, with no data wiring and an empty type combo.
            if (DesignMode || EIOBoardData.DASettings == null)
                return;

            buttonDelete.Image = Properties.ResourcesEx.DocDel16;
            buttonNew.Image = Properties.ResourcesEx.DocAdd16;

            // Filled before anything else because selecting its first item already raises
            // cbFilterDataType_SelectedIndexChanged, and that handler, chkAllItems_CheckedChanged
            // and HandleControls all cast SelectedItemTag to FilterDataTypes, which needs a
            // selected item.
            FillFilterDataTypesCombo(cbFilterDataType);

            // Every change reported by these shared data-access objects calls
            // BasicData_DataChanged; FiltersUC_Disposed removes each handler again so the shared
            // objects stop calling into a disposed control.
            DAGroup.CurrentObject.DataChanged += new DelegateBDChanged(BasicData_DataChanged);
            DALocation.CurrentObject.DataChanged += new DelegateBDChanged(BasicData_DataChanged);
            DAAccount.CurrentObject.DataChanged += new DelegateBDChanged(BasicData_DataChanged);
            DACustomColumns.CurrentObject.DataChanged += new DelegateBDChanged(BasicData_DataChanged);
            DACustomColumnOptions.CurrentObject.DataChanged += new DelegateBDChanged(BasicData_DataChanged);
            DAResource.CurrentObject.DataChanged += new DelegateBDChanged(BasicData_DataChanged);
            DANoteOption.CurrentObject.DataChanged += new DelegateBDChanged(BasicData_DataChanged);

            DAStatus.CurrentObject.DataChanged += new DelegateBDChanged(BasicData_DataChanged);
            DAOrganizationFilter.CurrentObject.DataChanged += new DelegateBDChanged(BasicData_DataChanged);
            DAOrganizationFilterDetail.CurrentObject.DataChanged += new DelegateBDChanged(BasicData_DataChanged);
            DAOrganizationFilterCustomColumn.CurrentObject.DataChanged += new DelegateBDChanged(BasicData_DataChanged);

            Disposed += new EventHandler(FiltersUC_Disposed);
        }

        #endregion

        #region . Control Events .

        /// <summary>
        /// Starts the first load for an organization that was assigned while the control was
        /// hidden, then sets the buttons for the current mode.
        /// </summary>
        private void FiltersUC_Load(object sender, EventArgs e)
        {
            try
            {
                if (DesignMode || EIOBoardData.DASettings == null)
                    return;

                if (OrganizationSys != -1)
                    InitiateData();

                // Runs before the worker has returned, so at this point the filter list is empty
                // and only New is enabled in Normal mode.
                HandleControls();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Insert, Delete and F2 act as the New, Delete and Edit buttons, but only in Normal mode
        /// and only when that button is enabled, so a shortcut obeys the same state as a click.
        /// </summary>
        private void FiltersUC_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // A key already handled by FiltersUC_KeyDown or another handler is not treated as
                // a shortcut.
                if (e.Handled == true)
                    return;

                if (e.KeyCode == Keys.Insert && buttonNew.Enabled && mode == EditingMode.Normal)
                    buttonNew_Click(sender, e);
                else if (e.KeyCode == Keys.Delete && buttonDelete.Enabled && mode == EditingMode.Normal)
                    buttonDelete_Click(sender, e);
                else if (e.KeyCode == Keys.F2 && buttonEdit.Enabled && mode == EditingMode.Normal)
                    buttonEdit_Click(sender, e);
                else
                    return;

                // Reached only when a shortcut ran; any other key leaves Handled unchanged for
                // later handlers.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Return commits and Escape cancels while a filter is being added or edited; both keys are
        /// marked handled in every mode, including Normal where nothing else happens.
        /// </summary>
        private void FiltersUC_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (!e.Handled && e.KeyCode == Keys.Return)
                {
                    e.Handled = true;

                    // In Edit mode buttonEdit_Click takes its Update branch, and in New mode
                    // buttonNew_Click takes its Save branch.
                    if (mode == EditingMode.Edit)
                        buttonEdit_Click(buttonEdit, EventArgs.Empty);
                    else if (mode == EditingMode.New)
                        buttonNew_Click(buttonNew, EventArgs.Empty);
                }
                else if (!e.Handled && e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;

                    // The Cancel branch of buttonDelete_Click runs here, discarding the working
                    // copy without a confirmation dialog.
                    if (mode == EditingMode.Edit || mode == EditingMode.New)
                        buttonDelete_Click(buttonDelete, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Removing a newly created delegate works because delegates for the same method and
        /// instance compare equal, so each -= matches the += made in the constructor.
        /// </summary>
        private void FiltersUC_Disposed(object sender, EventArgs e)
        {
            DAGroup.CurrentObject.DataChanged -= new DelegateBDChanged(BasicData_DataChanged);
            DALocation.CurrentObject.DataChanged -= new DelegateBDChanged(BasicData_DataChanged);
            DAAccount.CurrentObject.DataChanged -= new DelegateBDChanged(BasicData_DataChanged);
            DACustomColumns.CurrentObject.DataChanged -= new DelegateBDChanged(BasicData_DataChanged);
            DACustomColumnOptions.CurrentObject.DataChanged -= new DelegateBDChanged(BasicData_DataChanged);
            DAResource.CurrentObject.DataChanged -= new DelegateBDChanged(BasicData_DataChanged);
            DANoteOption.CurrentObject.DataChanged -= new DelegateBDChanged(BasicData_DataChanged);

            DAStatus.CurrentObject.DataChanged -= new DelegateBDChanged(BasicData_DataChanged);
            DAOrganizationFilter.CurrentObject.DataChanged -= new DelegateBDChanged(BasicData_DataChanged);
            DAOrganizationFilterDetail.CurrentObject.DataChanged -= new DelegateBDChanged(BasicData_DataChanged);
            DAOrganizationFilterCustomColumn.CurrentObject.DataChanged -= new DelegateBDChanged(BasicData_DataChanged);
        }

        #endregion

        #region . Methods .

        /// <summary>
        /// Adds one Item per FilterDataTypes value with display text from
        /// ToolStripItemClass.GetText and the enum value as tag, then selects the first item, which
        /// raises the combo's SelectedIndexChanged handler.
        /// </summary>
        private void FillFilterDataTypesCombo(ComboBox cb)
        {
            cb.SuspendLayout();
            cb.BeginUpdate();

            try
            {
                Array Values = Enum.GetValues(typeof(FilterDataTypes));
                cb.Items.Clear();
                foreach (FilterDataTypes fdType in Values)
                {
                    // The Unkown value is never offered, so it cannot become the selected type.
                    if (fdType == FilterDataTypes.Unkown) continue;
                    cb.Items.Add(new Item(ToolStripItemClass.GetText(fdType.ToString()), fdType));
                }

                if (cb.Items.Count > 0)
                    cb.SelectedIndex = 0;
            }
            finally
            {
                cb.EndUpdate();
                cb.ResumeLayout();
            }
        }

        /// <summary>
        /// Lists only current custom columns whose value type is ListValue, since only those have
        /// options to filter by, and restores the last chosen column or falls back to the first.
        /// Setting SelectedIndex raises cbFilterDataType_SelectedIndexChanged, which is shared by
        /// both combos and refreshes the checked list.
        /// </summary>
        private void FillCustomColumnCombo(ComboBox cb, List<BDCustomColumns> customColumnsList)
        {
            cb.SuspendLayout();
            cb.BeginUpdate();
            try
            {
                cb.Items.Clear();
                if (customColumnsList != null)
                {
                    int addedIndex;
                    foreach (BDCustomColumns cColumn in customColumnsList)
                    {
                        if (cColumn.CurrentValue == true && cColumn.SettingValueType == SettingValueTypes.ListValue)
                        {
                            addedIndex = cb.Items.Add(new Item(cColumn.ColumnName, cColumn));
                            // The combo is sorted, so the returned index is the position at insert
                            // time; matching is by CustomColumnSys, not by object.
                            if (cColumn.CustomColumnSys == lastSelectedCustomColumnSys)
                                cb.SelectedIndex = addedIndex;
                        }
                    }
                }

                // When the remembered column is gone, for example deleted or no longer a list
                // value, the first column in sorted order is selected.
                if (cb.Items.Count > 0 && cb.SelectedIndex < 0)
                    cb.SelectedIndex = 0;
            }
            finally
            {
                cb.EndUpdate();
                cb.ResumeLayout();
            }
        }

        /// <summary>
        /// Picks the source list for the type; a type with no case here leaves the checked list as
        /// it was.
        /// </summary>
        private void FillCheckedListBox(FilterDataTypes fdType, int? customColumnSys, List<int> checkedList)
        {
            switch (fdType)
            {
                case FilterDataTypes.Statuses: FillCheckedListBox<BDStatus>(checkedListBoxData, statusList, checkedList, fdType, customColumnSys); break;
                case FilterDataTypes.Locations: FillCheckedListBox<BDLocation>(checkedListBoxData, locationList, checkedList, fdType, customColumnSys); break;
                case FilterDataTypes.Groups: FillCheckedListBox<BDGroup>(checkedListBoxData, groupList, checkedList, fdType, customColumnSys); break;
                case FilterDataTypes.CustomColumns: FillCheckedListBox<BDCustomColumns>(checkedListBoxData, customColumnsList, checkedList, fdType, customColumnSys); break;
                case FilterDataTypes.CustomColumnOptions: FillCheckedListBox<BDCustomColumnOptions>(checkedListBoxData, customColumnOptionsList, checkedList, fdType, customColumnSys); break;
                case FilterDataTypes.Resources: FillCheckedListBox<BDResource>(checkedListBoxData, resourceList, checkedList, fdType, customColumnSys); break;
                case FilterDataTypes.ResourceTypes: FillCheckedListBox<BDResource>(checkedListBoxData, resourceTypeList, checkedList, fdType, customColumnSys); break;
                case FilterDataTypes.Customers: FillCheckedListBox<BDAccount>(checkedListBoxData, accountList, checkedList, fdType, customColumnSys); break;
                case FilterDataTypes.NoteOptions: FillCheckedListBox<BDNoteOption>(checkedListBoxData, noteOptionList, checkedList, fdType, customColumnSys); break;
            }
        }

        /// <summary>
        /// Lists each current item of the source, checked when its Sys is in checkedList, and for
        /// custom column options only the options of the given column. The check uses BinarySearch,
        /// so checkedList must be sorted ascending. Example: checkedList [3, 8, 12] checks Sys 8
        /// and leaves Sys 5 unchecked.
        /// </summary>
        private void FillCheckedListBox<T>(CheckedListBox clb, List<T> sourceList, List<int> checkedList,
            FilterDataTypes fdType, int? customColumnSys)
        {
            if (clb == null)
                return;

            IBasicData item = null;

            // A null checked list is treated as empty, so every item is added unchecked.
            if (checkedList == null)
                checkedList = new List<int>();

            clb.SuspendLayout();
            clb.BeginUpdate();

            try
            {
                clb.Items.Clear();

                if (sourceList != null)
                {
                    int addedIndex;
                    foreach (T t in sourceList)
                    {
                        // Skips options that belong to another column; the cast to
                        // BDCustomColumnOptions holds because the dispatcher passes
                        // customColumnOptionsList only with that type. Without a column Sys every
                        // option is listed.
                        if (!(fdType == FilterDataTypes.CustomColumnOptions && customColumnSys.HasValue &&
                            customColumnSys.Value != (t as BDCustomColumnOptions).CustomColumnSys))
                        {
                            // Items that do not implement IBasicData, or are not current, are
                            // silently left out.
                            item = t as IBasicData;
                            if (item != null && item.CurrentValue == true)
                            {
                                addedIndex = clb.Items.Add(item, checkedList.BinarySearch(item.Sys) >= 0);
                                // The last selected item is reselected when its Sys appears again,
                                // so refilling after a type change or reload keeps the user's
                                // place.
                                if (item.Sys == lastSelectedDataSys)
                                    checkedListBoxData.SelectedIndex = addedIndex;
                            }
                        }
                    }
                }

                // With no remembered item present the first item is selected, so the list has a
                // selection whenever it has items.
                if (checkedListBoxData.Items.Count > 0 && checkedListBoxData.SelectedIndex < 0)
                    checkedListBoxData.SelectedIndex = 0;
            }
            finally
            {
                clb.EndUpdate();
                clb.ResumeLayout();
            }
        }

        /// <summary>
        /// Reloads only when the shown organization is the logged-in user's own; for other
        /// organizations the save and delete handlers call InitiateData themselves.
        /// </summary>
        private void BasicData_DataChanged(Type type)
        {
            try
            {
                // The shared data-access objects can still raise their event during teardown, so a
                // disposed control returns here.
                if (IsDisposed)
                    return;

                if (OrganizationSys == EIOBoardData.DABoard.CurrentUser.OrganizationSys)
                    InitiateData();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread and writes the lookup fields directly; OnDataLoaded reads them
        /// on the UI thread once the worker completes. Returns without loading when not logged in,
        /// unless the session status is ConnectionLost, and repeats the fetch while a rerun was
        /// requested and the application is not closing.
        /// </summary>
        private void bwLoadFilters_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
                return;

            do
            {
                // Cleared before the fetch, so a request made while this pass is fetching sets it
                // again and causes one more pass.
                rerunBWLoadFilters = false;

                DataSet[] filterResult;

                // Get data
                filterResult = EIOBoardData.DABoard.GetAllAtOnceLocations_Groups_Statuses_CColumns_Filters_FDetails_CCOptions_Resources_Customers_NOptions_FCColumns_CCategories(OrganizationSys);

                // The indexes follow the fixed order of the combined server result: 0 locations, 1
                // groups, 2 statuses, 3 custom columns, 4 filters, 5 filter details, 6 column
                // options, 7 resources, 8 customers, 9 note options, 10 filter custom columns, 11
                // column categories.
                locationList = CydeDor.DataAccess.DataAccessBase<CydeDor.BasicData.BDLocation>.StaticListFromDataSet(filterResult[0]);
                groupList = CydeDor.DataAccess.DataAccessBase<CydeDor.BasicData.BDGroup>.StaticListFromDataSet(filterResult[1]);
                statusList = CydeDor.DataAccess.DataAccessBase<CydeDor.BasicData.BDStatus>.StaticListFromDataSet(filterResult[2]);
                customColumnsList = CydeDor.DataAccess.DataAccessBase<CydeDor.BasicData.BDCustomColumns>.StaticListFromDataSet(filterResult[3]);

                filterList = CydeDor.DataAccess.DataAccessBase<CydeDor.BasicData.BDOrganizationFilter>.StaticListFromDataSet(filterResult[4]);
                filterDetailList = CydeDor.DataAccess.DataAccessBase<CydeDor.BasicData.BDOrganizationFilterDetail>.StaticListFromDataSet(filterResult[5]);

                customColumnOptionsList = CydeDor.DataAccess.DataAccessBase<CydeDor.BasicData.BDCustomColumnOptions>.StaticListFromDataSet(filterResult[6]);
                List<BDResource> resources = CydeDor.DataAccess.DataAccessBase<CydeDor.BasicData.BDResource>.StaticListFromDataSet(filterResult[7]);
                accountList = CydeDor.DataAccess.DataAccessBase<CydeDor.BasicData.BDAccount>.StaticListFromDataSet(filterResult[8]);
                noteOptionList = CydeDor.DataAccess.DataAccessBase<CydeDor.BasicData.BDNoteOption>.StaticListFromDataSet(filterResult[9]);

                filterCustomColumnList = CydeDor.DataAccess.DataAccessBase<CydeDor.BasicData.BDOrganizationFilterCustomColumn>.StaticListFromDataSet(filterResult[10]);
                columnCategories = CydeDor.DataAccess.DataAccessBase<CydeDor.BasicData.BDColumnCategories>.StaticListFromDataSet(filterResult[11]);

                // Keeps only columns found beneath the AppUserSetting or AppUserSettingGroup
                // categories, joins both sets with Union so a column reached twice is listed once,
                // and sorts the result by ColumnName.
                customColumnsList = (from x in DACustomColumns.GetColumnsRecursiveBeneathCategory(this.columnCategories, customColumnsList, ColumnCategorySystems.AppUserSetting)
                                               .Union(DACustomColumns.GetColumnsRecursiveBeneathCategory(this.columnCategories, customColumnsList, ColumnCategorySystems.AppUserSettingGroup))
                                     orderby x.ColumnName
                                     select x).ToList();
                // Walks backwards so RemoveAt does not shift columns that have not been checked
                // yet; columns not visible in the settings form or not visible at all are dropped.
                for (int i = customColumnsList.Count - 1; i >= 0; i--)
                {
                    if (!customColumnsList[i].IsVisibleInSettingsForm(true) || !customColumnsList[i].IsVisible)
                    {
                        customColumnsList.RemoveAt(i);
                    }
                }

                // When no resources come back both lists stay null, and FillCheckedListBox<T> then
                // shows an empty list for either resource type.
                resourceList = null;
                resourceTypeList = null;
                if (resources != null)
                {
                    resourceList = new List<BDResource>();
                    resourceTypeList = new List<BDResource>();
                    foreach (BDResource resource in resources)
                    {
                        // The Sys value decides the list: ResourceSys 0 or -3 goes to
                        // resourceTypeList, 14 goes to resourceList.
                        if (resource.ResourceSys <= 0)
                            resourceTypeList.Add(resource);
                        else
                            resourceList.Add(resource);
                    }
                }
                resources = null;
            } while (EIOBoardData.IsClosing == false
                    && rerunBWLoadFilters == true);
        }

        /// <summary>
        /// Marshals to the UI thread when needed, clears the wait cursor, and only after a run with
        /// no error and no cancellation fills the controls from the loaded lists.
        /// </summary>
        private void bwLoadFilters_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (IsDisposed)
                    return;

                if (InvokeRequired)
                {
                    BeginInvoke(new RunWorkerCompletedEventHandler(bwLoadFilters_RunWorkerCompleted), new object[2] { sender, e });
                    return;
                }
                // Cleared before the error and cancel checks, so the cursor is reset on every
                // outcome.
                UseWaitCursor = false;

                if (e.Error != null)
                {
                    // A failed load shows the error and leaves the controls holding the previous
                    // data.
                    AdvMessageBoxExt.Show(e.Error);
                    return;
                }
                if (e.Cancelled)
                    return;

                // Fills the list and combos from the fields written by bwLoadFilters_DoWork.
                OnDataLoaded();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        #endregion

        #region . Events .

        /// <summary>
        /// In New or Edit mode it shows currentFilter no matter what the list selects; in Normal
        /// mode it shows the selected filter. It then calls the type combo handler, so the checkbox
        /// and checked list always match the shown filter.
        /// </summary>
        private void listBoxFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                BDOrganizationFilter filter;

                if (mode == EditingMode.Normal)
                    filter = listBoxFilter.SelectedItem as BDOrganizationFilter;
                else
                    filter = currentFilter;

                // No shown filter, for example an empty list in Normal mode, clears the fields and
                // checks "all items"; in New mode currentFilter exists, so the empty name and
                // description come from the else branch.
                if (filter == null)
                {
                    lastSelectedOrganizationFilterSys = -1;
                    textBoxName.Clear();
                    textBoxDescription.Clear();
                    checkedListBoxData.Items.Clear();
                    chkAllItems.Checked = true;
                }
                else
                {
                    // Remembered so OnDataLoaded can reselect this filter after the next reload.
                    lastSelectedOrganizationFilterSys = filter.OrganizationFilterSys;
                    textBoxName.Text = filter.OrganizationFilterName;
                    textBoxDescription.Text = filter.Description;
                }
                cbFilterDataType_SelectedIndexChanged(sender, e);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Each SetItemChecked raises ItemCheck, which in New or Edit mode adds a detail row per
        /// newly checked item and skips ones already present.
        /// </summary>
        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < checkedListBoxData.Items.Count; i++)
                    checkedListBoxData.SetItemChecked(i, true);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Unchecking also passes through ItemCheck, which keeps required system custom columns
        /// checked; the later call then makes sure their detail rows exist in the working copy.
        /// </summary>
        private void buttonDeselectAll_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < checkedListBoxData.Items.Count; i++)
                    checkedListBoxData.SetItemChecked(i, false);

                ValidateCheckedCustomColumns();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Writes the checkbox into the All flag for the current type on the working copy only; in
        /// Normal mode nothing is stored and only the enabled state of the controls changes. It
        /// also fires when cbFilterDataType_SelectedIndexChanged sets Checked, writing back the
        /// value just read.
        /// </summary>
        private void chkAllItems_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                FilterDataTypes fdType = (FilterDataTypes)cbFilterDataType.SelectedItemTag;
                BDCustomColumns cColumn = cbCustomColumn.SelectedItemTag as BDCustomColumns;

                BDOrganizationFilter filter;
                List<BDOrganizationFilterCustomColumn> currentColumnList;

                if (mode == EditingMode.Normal)
                {
                    filter = null;
                    currentColumnList = null;
                }
                else
                {
                    filter = currentFilter;
                    currentColumnList = currentfilterCustomColumnList;
                }

                if (filter != null)
                {
                    switch (fdType)
                    {
                        case FilterDataTypes.Statuses: filter.AllStatuses = chkAllItems.Checked; break;
                        case FilterDataTypes.Locations: filter.AllLocations = chkAllItems.Checked; break;
                        case FilterDataTypes.Groups: filter.AllGroups = chkAllItems.Checked; break;
                        case FilterDataTypes.CustomColumns: filter.AllCustomColumns = chkAllItems.Checked; break;
                        // For column options the flag is stored per column in
                        // currentfilterCustomColumnList, found by column and filter Sys; if no row
                        // matches, nothing is stored.
                        case FilterDataTypes.CustomColumnOptions:
                            if (currentColumnList != null)
                                foreach (BDOrganizationFilterCustomColumn filterCustomColumn in currentColumnList)
                                    if (filterCustomColumn.CustomColumnSys == cColumn.CustomColumnSys &&
                                        filterCustomColumn.OrganizationFilterSys == filter.OrganizationFilterSys)
                                    {
                                        filterCustomColumn.AllCustomColumnOptions = chkAllItems.Checked;
                                        break;
                                    }
                            break;
                        case FilterDataTypes.Resources: filter.AllResources = chkAllItems.Checked; break;
                        case FilterDataTypes.ResourceTypes: filter.AllResourceTypes = chkAllItems.Checked; break;
                        case FilterDataTypes.Customers: filter.AllCustomers = chkAllItems.Checked; break;
                        case FilterDataTypes.NoteOptions: filter.AllNoteOptions = chkAllItems.Checked; break;
                    }
                }

                // Enables or disables the checked list and the select buttons to follow the new
                // checkbox state.
                HandleControls();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Shared by both combos: reads the shown filter from the list or the working copy, sets
        /// "all items" from that filter's flag for the selected type, gets the checked Sys values
        /// from the matching detail list, refills the checked list and updates the buttons.
        /// </summary>
        private void cbFilterDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                BDOrganizationFilter filter;
                FilterDataTypes fdType = (FilterDataTypes)cbFilterDataType.SelectedItemTag;

                BDCustomColumns cColumn = cbCustomColumn.SelectedItemTag as BDCustomColumns;

                List<int> filterList;
                List<BDOrganizationFilterDetail> fdList;
                List<BDOrganizationFilterCustomColumn> cColumnsList;

                if (mode == EditingMode.Normal)
                {
                    filter = listBoxFilter.SelectedItem as BDOrganizationFilter;
                    fdList = this.filterDetailList;
                    cColumnsList = this.filterCustomColumnList;
                }
                else
                {
                    filter = currentFilter;
                    fdList = currentfilterDetailList;
                    cColumnsList = currentfilterCustomColumnList;
                }

                // Remembered even when the type is not CustomColumnOptions, so the column choice
                // persists across type changes.
                lastSelectedCustomColumnSys = cColumn != null ? cColumn.CustomColumnSys : -1;

                if (filter != null)
                {
                    switch (fdType)
                    {
                        case FilterDataTypes.Statuses: chkAllItems.Checked = filter.AllStatuses; break;
                        case FilterDataTypes.Locations: chkAllItems.Checked = filter.AllLocations; break;
                        case FilterDataTypes.Groups: chkAllItems.Checked = filter.AllGroups; break;
                        case FilterDataTypes.CustomColumns: chkAllItems.Checked = filter.AllCustomColumns; break;
                        // A column with no stored row counts as "all options", matching the
                        // default rows built in New and Edit.
                        case FilterDataTypes.CustomColumnOptions:
                            bool found = false;
                            if (cColumnsList != null && cColumn != null)
                                foreach (BDOrganizationFilterCustomColumn cColumnFilter in cColumnsList)
                                    if (cColumnFilter.OrganizationFilterSys == filter.OrganizationFilterSys &&
                                        cColumnFilter.CustomColumnSys == cColumn.CustomColumnSys)
                                    {
                                        chkAllItems.Checked = cColumnFilter.AllCustomColumnOptions;
                                        found = true;
                                        break;
                                    }
                            if (!found) chkAllItems.Checked = true;
                            break;
                        case FilterDataTypes.Resources: chkAllItems.Checked = filter.AllResources; break;
                        case FilterDataTypes.ResourceTypes: chkAllItems.Checked = filter.AllResourceTypes; break;
                        case FilterDataTypes.Customers: chkAllItems.Checked = filter.AllCustomers; break;
                        case FilterDataTypes.NoteOptions: chkAllItems.Checked = filter.AllNoteOptions; break;
                        // Any type without a case shows the checkbox cleared.
                        default: chkAllItems.Checked = false; break;
                    }

                    // The column Sys narrows the details only for column options; for other types
                    // it is null and all details of that type for the filter are returned.
                    filterList = DAOrganizationFilterDetail.FilterDataSys(
                        filter.OrganizationFilterSys, fdType,
                        fdType == FilterDataTypes.CustomColumnOptions && cColumn != null ? (int?)cColumn.CustomColumnSys : null,
                        fdList);
                }
                else
                {
                    // With no filter shown the checkbox reads "all" and nothing in the list is
                    // checked.
                    chkAllItems.Checked = true;
                    filterList = new List<int>();
                }

                FillCheckedListBox(fdType,
                    fdType == FilterDataTypes.CustomColumnOptions && cColumn != null ? (int?)cColumn.CustomColumnSys : null, filterList);

                HandleControls();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Records the selected item's Sys so FillCheckedListBox&lt;T&gt; can reselect it after a
        /// refill; -1 when nothing is selected.
        /// </summary>
        private void checkedListBoxData_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                IBasicData basicData = checkedListBoxData.SelectedItem as IBasicData;
                lastSelectedDataSys = basicData != null ? basicData.Sys : -1;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Has two roles: in Normal mode it starts a new filter, and otherwise, reached in New mode
        /// through the Add button or Return, it saves the new filter, its details and its custom
        /// column rows.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (mode == EditingMode.Normal)
                {
                    #region . New .

                    // The mode is set before the working copy is built so handlers called during
                    // setup read the working copy, not the list.
                    mode = EditingMode.New;

                    currentFilter = null;

                    currentFilter = new BDOrganizationFilter();
                    currentFilter.OrganizationSys = OrganizationSys;
                    currentFilter.OrganizationFilterName = currentFilter.Description
                        = string.Empty;

                    // A new filter starts with every All flag true, so it filters nothing until
                    // the user clears a checkbox.
                    currentFilter.AllCustomers = currentFilter.AllCustomColumns = currentFilter.AllGroups
                        = currentFilter.AllLocations = currentFilter.AllResources = currentFilter.AllResourceTypes = currentFilter.AllStatuses
                        = currentFilter.AllNoteOptions = true;

                    currentFilter.CurrentValue = true;

                    currentfilterDetailList = null;
                    currentfilterDetailList = new List<BDOrganizationFilterDetail>();
                    // Seeds the detail list with every required system custom column; this call
                    // reads currentFilter, so it must come after currentFilter is created.
                    ValidateCheckedCustomColumns();

                    currentfilterCustomColumnList = null;
                    currentfilterCustomColumnList = new List<BDOrganizationFilterCustomColumn>();
                    // One row per list-value column, defaulting to all options, under the new
                    // filter's default OrganizationFilterSys; IsDataValid and
                    // chkAllItems_CheckedChanged match rows by that same value.
                    foreach (BDCustomColumns columnBS in customColumnsList)
                        if (columnBS.SettingValueType == SettingValueTypes.ListValue)
                        {
                            currentfilterCustomColumnList.Add(new BDOrganizationFilterCustomColumn());
                            currentfilterCustomColumnList[currentfilterCustomColumnList.Count - 1].AllCustomColumnOptions = true;
                            currentfilterCustomColumnList[currentfilterCustomColumnList.Count - 1].CustomColumnSys = columnBS.CustomColumnSys;
                            currentfilterCustomColumnList[currentfilterCustomColumnList.Count - 1].OrganizationFilterSys = currentFilter.OrganizationFilterSys;
                        }

                    // Clearing the selection may raise no event if nothing was selected, so the
                    // handler is called directly to show the empty working copy.
                    listBoxFilter.SelectedIndex = -1;
                    listBoxFilter_SelectedIndexChanged(sender, e);

                    #endregion
                }
                else
                {
                    #region . Save .

                    // Name, uniqueness and per-type selection are checked before anything is sent;
                    // on failure the user stays in New mode.
                    if (!IsDataValid())
                        return;

                    // Required system columns are added again in case the detail list changed
                    // after the mode started.
                    ValidateCheckedCustomColumns();

                    // A null filter Sys asks for an insert; name and description are sent trimmed,
                    // and the All flags come from the working copy.
                    DataSet ds = EIOBoardData.DABoard.InsertUpdateOrganizationFilters(
                        null, textBoxName.Text.Trim(), OrganizationSys, textBoxDescription.Text.Trim(),
                        true,
                        currentFilter.AllStatuses, currentFilter.AllLocations, currentFilter.AllGroups, currentFilter.AllCustomColumns,
                        currentFilter.AllResources, currentFilter.AllResourceTypes, currentFilter.AllCustomers, currentFilter.AllNoteOptions);

                    // The server's first table carries the new OrganizationFilterSys; details and
                    // custom column rows are written under it. Without that column nothing further
                    // is written, but the mode still returns to Normal.
                    if (ds != null && ds.Tables[0].Columns.Contains("OrganizationFilterSys"))
                    {
                        currentFilter.OrganizationFilterSys = Convert.ToInt32(ds.Tables[0].Rows[0]["OrganizationFilterSys"]);

                        // The detail rows still hold the placeholder filter Sys from New; the real
                        // id is passed alongside them.
                        EIOBoardData.DABoard.InsertOrganizationFilterDetails(OrganizationSys, currentFilter.OrganizationFilterSys, currentfilterDetailList);
                        EIOBoardData.DABoard.InsertUpdateOrganizationFilterCustomColumns(OrganizationSys, currentFilter.OrganizationFilterSys, currentfilterCustomColumnList);



                        // Remembered so the reload selects the filter just created.
                        lastSelectedOrganizationFilterSys = currentFilter.OrganizationFilterSys;
                    }

                    mode = EditingMode.Normal;

                    // Another organization is reloaded directly; for the user's own organization
                    // the reload is left to RefreshCacheAsync, and BasicData_DataChanged reloads
                    // when the data-access objects report a change.
                    if (organizationSys != EIOBoardData.DABoard.CurrentUser.OrganizationSys)
                        InitiateData();
                    else
                        EIOBoardData.DABoard.RefreshCacheAsync();

                    #endregion
                }

                HandleControls();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Has two roles: in Normal mode it copies the selected filter into the working lists and
        /// enters Edit mode, and otherwise, reached in Edit mode, it sends the edited copy as an
        /// update.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (mode == EditingMode.Normal)
                {
                    BDOrganizationFilter filter = listBoxFilter.SelectedItem as BDOrganizationFilter;
                    if (filter == null)
                        return;

                    #region . Edit .

                    // A clone, so Cancel leaves the listed filter object unchanged.
                    currentFilter = filter.Clone() as BDOrganizationFilter;

                    currentfilterDetailList = null;
                    currentfilterDetailList = new List<BDOrganizationFilterDetail>();
                    // Only the details of this filter are cloned; edits to them do not touch
                    // filterDetailList.
                    foreach (BDOrganizationFilterDetail filterDetail in filterDetailList)
                        if (filterDetail.OrganizationFilterSys == currentFilter.OrganizationFilterSys)
                            currentfilterDetailList.Add(filterDetail.Clone() as BDOrganizationFilterDetail);
                    ValidateCheckedCustomColumns();

                    currentfilterCustomColumnList = null;
                    currentfilterCustomColumnList = new List<BDOrganizationFilterCustomColumn>();
                    // Rebuilds one row per current list-value column, copying the stored flag and
                    // row Sys where a row exists; a column with no stored row defaults to all
                    // options and no row Sys. Stored rows for columns no longer listed are not
                    // carried over.
                    foreach (BDCustomColumns columnBS in customColumnsList)
                        if (columnBS.SettingValueType == SettingValueTypes.ListValue)
                        {
                            currentfilterCustomColumnList.Add(new BDOrganizationFilterCustomColumn());
                            currentfilterCustomColumnList[currentfilterCustomColumnList.Count - 1].AllCustomColumnOptions = true;
                            currentfilterCustomColumnList[currentfilterCustomColumnList.Count - 1].CustomColumnSys = columnBS.CustomColumnSys;
                            currentfilterCustomColumnList[currentfilterCustomColumnList.Count - 1].OrganizationFilterSys = currentFilter.OrganizationFilterSys;

                            foreach (BDOrganizationFilterCustomColumn cColumn in filterCustomColumnList)
                                if (cColumn.OrganizationFilterSys == currentFilter.OrganizationFilterSys &&
                                    columnBS.CustomColumnSys == cColumn.CustomColumnSys)
                                {
                                    currentfilterCustomColumnList[currentfilterCustomColumnList.Count - 1].AllCustomColumnOptions = cColumn.AllCustomColumnOptions;
                                    currentfilterCustomColumnList[currentfilterCustomColumnList.Count - 1].OrganizationFilterCustomColumnSys = cColumn.OrganizationFilterCustomColumnSys;
                                    break;
                                }
                        }

                    // Set after the copies are ready and before the refresh, so the handler shows
                    // currentFilter.
                    mode = EditingMode.Edit;

                    listBoxFilter_SelectedIndexChanged(sender, e);

                    #endregion
                }
                else
                {
                    #region . Update .

                    // Failing validation keeps Edit mode and the working copy so the user can
                    // correct it.
                    if (!IsDataValid())
                        return;

                    ValidateCheckedCustomColumns();

                    // Passing the existing filter Sys asks for an update of that filter.
                    DataSet ds = EIOBoardData.DABoard.InsertUpdateOrganizationFilters(
                        currentFilter.OrganizationFilterSys, textBoxName.Text.Trim(), OrganizationSys, textBoxDescription.Text.Trim(),
                        true, currentFilter.AllStatuses, currentFilter.AllLocations, currentFilter.AllGroups, currentFilter.AllCustomColumns,
                        currentFilter.AllResources, currentFilter.AllResourceTypes, currentFilter.AllCustomers, currentFilter.AllNoteOptions);

                    if (ds != null && ds.Tables[0].Columns.Contains("OrganizationFilterSys"))
                    {
                        // The Sys returned by the server is used both for the detail writes and to
                        // reselect the filter after reload.
                        lastSelectedOrganizationFilterSys = Convert.ToInt32(ds.Tables[0].Rows[0]["OrganizationFilterSys"]);

                        EIOBoardData.DABoard.InsertOrganizationFilterDetails(OrganizationSys, lastSelectedOrganizationFilterSys, currentfilterDetailList);
                        EIOBoardData.DABoard.InsertUpdateOrganizationFilterCustomColumns(OrganizationSys, lastSelectedOrganizationFilterSys, currentfilterCustomColumnList);
                    }

                    mode = EditingMode.Normal;

                    if (organizationSys != EIOBoardData.DABoard.CurrentUser.OrganizationSys)
                        InitiateData();
                    else
                        EIOBoardData.DABoard.RefreshCacheAsync();

                    #endregion
                }

                HandleControls();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// In Normal mode it asks for confirmation and deletes the selected filter; in New or Edit
        /// mode it acts as Cancel and returns to Normal without saving.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (mode == EditingMode.Normal)
                {
                    BDOrganizationFilter filter = listBoxFilter.SelectedItem as BDOrganizationFilter;
                    if (filter == null)
                        return;

                    if (MessageBox.Show(
                            "Are you sure you want to permanently delete the filter '" + filter.OrganizationFilterName + "'" +
                            "\n\nThis action cannot be undone!" +
                            "\n\nAll users that use this filter will no longer be able to use it.",
                            "Confirm Deletion",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Hand) == DialogResult.Yes)
                    {
                        // The deletion goes to the server at once; the list is refreshed by the
                        // reload below.
                        EIOBoardData.DABoard.DeleteOrganizationFilters(OrganizationSys, filter.OrganizationFilterSys, false);

                        if (organizationSys != EIOBoardData.DABoard.CurrentUser.OrganizationSys)
                            InitiateData();
                        else
                            EIOBoardData.DABoard.RefreshCacheAsync();
                        HandleControls();
                    }
                }
                else
                {
                    // The working copies are left as they are but are ignored once the mode is
                    // Normal.
                    mode = EditingMode.Normal;

                    // After New the selection is empty, so the first filter is selected; the
                    // explicit call below also covers Edit, where the index does not change and no
                    // event fires.
                    if (listBoxFilter.SelectedIndex < 0 && listBoxFilter.Items.Count > 0) 
                            listBoxFilter.SelectedIndex = 0;

                    listBoxFilter_SelectedIndexChanged(sender, e);

                    HandleControls();
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// ItemCheck is raised before the check state changes, with e.NewValue holding the coming
        /// state; in New or Edit mode this keeps currentfilterDetailList in step with the list.
        /// </summary>
        private void checkedListBoxData_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                if (mode == EditingMode.Normal)
                    return;

                BDCustomColumns cColumn = checkedListBoxData.Items[e.Index] as BDCustomColumns;
                IBasicData basicData = checkedListBoxData.Items[e.Index] as IBasicData;

                FilterDataTypes fdType = (FilterDataTypes)cbFilterDataType.SelectedItemTag;
                BDCustomColumns cColumnOption = cbCustomColumn.SelectedItemTag as BDCustomColumns;

                // A required system custom column cannot be unchecked: setting NewValue back to
                // Checked stops the uncheck.
                if (e.NewValue == CheckState.Unchecked && cColumn != null && cColumn.IsSystem && cColumn.Required)
                    e.NewValue = CheckState.Checked;

                // Items that are not IBasicData have no Sys to store, so only the check state
                // changes.
                if (basicData == null || currentfilterDetailList == null)
                    return;


                int index, i;

                // Looks for an existing detail of the same type and Sys; index stays -1 when none
                // is found.
                i = 0; index = -1;
                foreach (BDOrganizationFilterDetail FilterDetail in currentfilterDetailList)
                {
                    if (FilterDetail.FilterDataTypes == fdType && FilterDetail.DataSys == basicData.Sys)
                    {
                        index = i;
                        break;
                    }
                    i++;
                }

                // Adds a row only when missing, so Select All over already checked items adds no
                // duplicates. Example: checking location 42 adds (0, filter Sys, Locations, 42,
                // 0); for column options the last value is the chosen column's Sys.
                if (e.NewValue == CheckState.Checked && index < 0)
                    currentfilterDetailList.Add(new BDOrganizationFilterDetail(0, currentFilter.OrganizationFilterSys, (int)fdType, basicData.Sys,
                        fdType == FilterDataTypes.CustomColumnOptions && cColumnOption != null ? cColumnOption.CustomColumnSys : 0));
                else if (e.NewValue == CheckState.Unchecked && index >= 0)
                    currentfilterDetailList.RemoveAt(index);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Double-click uses the same guards as the Edit button, so it does nothing while editing
        /// or with no selection.
        /// </summary>
        private void listBoxFilter_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (mode == EditingMode.Normal && buttonEdit.Enabled && listBoxFilter.SelectedIndex >= 0)
                    buttonEdit_Click(sender, e);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        #endregion

        #region . Implements IAdministrationTab .

        /// <summary>
        /// Sets every button label, image and enabled state from the mode, the list selection and
        /// the "all items" box; the custom column combo and its label show only for the column
        /// options type.
        /// </summary>
        private void HandleControls()
        {
            BDOrganizationFilter filter = listBoxFilter.SelectedItem as BDOrganizationFilter;
            FilterDataTypes fdType = ((FilterDataTypes)cbFilterDataType.SelectedItemTag);

            lblCustomColumn.Visible = cbCustomColumn.Visible = fdType == FilterDataTypes.CustomColumnOptions;

            switch (mode)
            {
                case EditingMode.Normal:
                    buttonNew.Text = "   &New Filter";
                    buttonEdit.Text = "   &Edit Filter";
                    buttonDelete.Text = "   &Delete Filter";

                    listBoxFilter.Enabled = true;
                    buttonNew.Enabled = true;
                    // Edit and Delete need a selected filter; the detail controls stay read-only
                    // while browsing.
                    buttonEdit.Enabled = buttonDelete.Enabled = filter != null;
                    textBoxName.Enabled = textBoxDescription.Enabled = chkAllItems.Enabled = checkedListBoxData.Enabled = buttonSelectAll.Enabled =
                        buttonDeselectAll.Enabled = false;

                    buttonDelete.Image = Properties.ResourcesEx.DocDel16;

                    break;

                case EditingMode.New:
                    // In New mode the New button becomes Add and Delete becomes Cancel, and the
                    // filter list is locked so the working copy stays shown.
                    buttonNew.Text = "   &Add Filter";
                    buttonEdit.Text = "   &Edit Filter";
                    buttonDelete.Text = "   &Cancel";

                    listBoxFilter.Enabled = false;
                    buttonNew.Enabled = buttonDelete.Enabled = true;
                    buttonEdit.Enabled = false;
                    textBoxName.Enabled = textBoxDescription.Enabled =
                    chkAllItems.Enabled = true;
                    // The item list and select buttons are usable only when the type is not set to
                    // "all items".
                    checkedListBoxData.Enabled = buttonSelectAll.Enabled = !chkAllItems.Checked;
                    buttonDeselectAll.Enabled = !chkAllItems.Checked;

                    // Focus moves to the name box on every call in this mode, including after each
                    // checkbox change.
                    textBoxName.Focus();

                    buttonDelete.Image = Properties.ResourcesEx.Close16;

                    break;

                case EditingMode.Edit:
                    // In Edit mode the Edit button becomes Update and New is disabled, so only
                    // Update or Cancel can end the edit.
                    buttonNew.Text = "   &New Filter";
                    buttonEdit.Text = "   &Update Filter";
                    buttonDelete.Text = "   &Cancel";

                    listBoxFilter.Enabled = false;
                    buttonNew.Enabled = false;
                    buttonEdit.Enabled = buttonDelete.Enabled = true;
                    textBoxName.Enabled = textBoxDescription.Enabled =
                    chkAllItems.Enabled = true;
                    checkedListBoxData.Enabled = buttonSelectAll.Enabled = !chkAllItems.Checked;
                    buttonDeselectAll.Enabled = !chkAllItems.Checked;

                    textBoxName.Focus();

                    buttonDelete.Image = Properties.ResourcesEx.Close16;

                    break;
            }
        }

        /// <summary>
        /// Runs on the UI thread after a load: refills the filter list while restoring the
        /// remembered selection, refills the custom column combo, and makes sure the detail
        /// controls show the selected filter or are cleared.
        /// </summary>
        private void OnDataLoaded()
        {
            listBoxFilter.SuspendLayout();
            listBoxFilter.BeginUpdate();
            try
            {
                listBoxFilter.Items.Clear();

                int addedIndex;
                foreach (BDOrganizationFilter filter in filterList)
                {
                    // The list is sorted, so the returned index is the sorted position at insert
                    // time; setting SelectedIndex here raises the selection handler.
                    addedIndex = listBoxFilter.Items.Add(filter);
                    if (filter.OrganizationFilterSys == lastSelectedOrganizationFilterSys)
                        listBoxFilter.SelectedIndex = addedIndex;
                }

                FillCustomColumnCombo(cbCustomColumn, customColumnsList);

                // With items but no match the first filter is selected, which raises the handler;
                // with no items the index cannot change, so the handler is called directly to
                // clear the fields.
                if (listBoxFilter.Items.Count > 0 && listBoxFilter.SelectedIndex < 0)
                    listBoxFilter.SelectedIndex = 0;
                else if (listBoxFilter.SelectedIndex < 0)
                    listBoxFilter_SelectedIndexChanged(this, EventArgs.Empty);
            }
            finally
            {
                listBoxFilter.EndUpdate();
                listBoxFilter.ResumeLayout();
            }

            HandleControls();
        }

        /// <summary>
        /// Marshals to the UI thread, then starts the loader, or when it is already running asks it
        /// for one more pass.
        /// </summary>
        private void InitiateData()
        {
            if (IsDisposed)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(InitiateData));
                return;
            }

            // RunWorkerAsync throws while the worker is busy, so a busy worker gets the rerun flag
            // instead of a second start.
            if (bwLoadFilters.IsBusy == false)
            {
                // The wait cursor is cleared in bwLoadFilters_RunWorkerCompleted.
                UseWaitCursor = true;
                bwLoadFilters.RunWorkerAsync();
            }
            else
            {
                rerunBWLoadFilters = true;
            }
        }

        /// <summary>
        /// In New or Edit mode requires a trimmed, non-empty name not used by another current
        /// filter, then for each type not set to "all" at least one checked item, checking column
        /// options per column. On failure it selects the offending type and column so the user sees
        /// the list to fix.
        /// </summary>
        private bool IsDataValid()
        {
            if (mode == EditingMode.Normal)
                return true;

            // Trimmed in place so the text shown, compared and saved is the same.
            textBoxName.Text = textBoxName.Text.Trim();
            if (textBoxName.Text == string.Empty)
            {
                AdvMessageBoxExt.Show("You must enter a filter name.", true);
                textBoxName.Focus();

                return false;
            }

            // The name check uses ==, so "Main" and "main" count as different; the filter being
            // edited is skipped by its Sys.
            foreach (BDOrganizationFilter filter in filterList)
            {
                if (filter.CurrentValue == true &&
                    currentFilter.OrganizationFilterSys != filter.OrganizationFilterSys &&
                    textBoxName.Text == filter.OrganizationFilterName)
                {
                    AdvMessageBoxExt.Show("This filter name is already exist.", true);
                    textBoxName.Focus();

                    return false;
                }
            }

            // Checks each filter data type to see if any item is checked
            // If none is selected, shows a warning message and select that filter data type for the user
            bool found;

            // Walks the combo items, so every offered type is checked, and Unkown never is.
            foreach (Item dt in cbFilterDataType.Items)
            {
                FilterDataTypes fdType = (FilterDataTypes)dt.Tag;

                found = false;
                switch (fdType)
                {
                    // continue inside the switch moves to the next type, skipping the detail check
                    // for types set to "all".
                    case FilterDataTypes.Statuses: if (currentFilter.AllStatuses) continue; break;
                    case FilterDataTypes.Locations: if (currentFilter.AllLocations) continue; break;
                    case FilterDataTypes.Groups: if (currentFilter.AllGroups) continue; break;
                    case FilterDataTypes.CustomColumns: if (currentFilter.AllCustomColumns) continue; break;
                    // For each listed column: passes when its row says all options, otherwise
                    // needs a detail of this type for that column.
                    case FilterDataTypes.CustomColumnOptions:
                        foreach (Item cc in cbCustomColumn.Items)
                        {
                            BDCustomColumns cColumn = cc.Tag as BDCustomColumns;
                            found = false;

                            foreach (BDOrganizationFilterCustomColumn filterCColumn in currentfilterCustomColumnList)
                                if (filterCColumn.OrganizationFilterSys == currentFilter.OrganizationFilterSys &&
                                    filterCColumn.CustomColumnSys == cColumn.CustomColumnSys)
                                {
                                    found = filterCColumn.AllCustomColumnOptions;
                                    break;
                                }

                            if (!found)
                                foreach (BDOrganizationFilterDetail fDetail in currentfilterDetailList)
                                    if (fDetail.OrganizationFilterSys == currentFilter.OrganizationFilterSys && fDetail.FilterDataTypes == fdType &&
                                        fDetail.CustomColumnSys == cColumn.CustomColumnSys)
                                    {
                                        found = true;
                                        break;
                                    }

                            if (!found)
                            {
                                // Selecting the type and column raises their handlers, so the
                                // checked list shows the empty column before the message appears.
                                cbFilterDataType.SelectedItem = dt;
                                cbCustomColumn.SelectedItem = cc;
                                AdvMessageBoxExt.Show(string.Format("You must check at least one item for the {0} > {1}.", dt.ToString(), cc.ToString()), true);
                                checkedListBoxData.Focus();
                                return false;
                            }
                        }
                        // Columns were checked one by one above, so the general detail check below
                        // is skipped.
                        continue;
                    case FilterDataTypes.Resources: if (currentFilter.AllResources) continue; break;
                    case FilterDataTypes.ResourceTypes: if (currentFilter.AllResourceTypes) continue; break;
                    case FilterDataTypes.Customers: if (currentFilter.AllCustomers) continue; break;
                    case FilterDataTypes.NoteOptions: if (currentFilter.AllNoteOptions) continue; break;
                    // Any type without a case passes without a check.
                    default: continue;
                }

                // Any one detail of this type under the working filter is enough.
                found = false;
                foreach (BDOrganizationFilterDetail filterDetail in currentfilterDetailList)
                    if (filterDetail.OrganizationFilterSys == currentFilter.OrganizationFilterSys && filterDetail.FilterDataTypes == fdType)
                    {
                        found = true;
                        break;
                    }

                if (!found)
                {
                    cbFilterDataType.SelectedItem = dt;
                    AdvMessageBoxExt.Show(string.Format("You must check at least one item for the {0}.", dt.ToString()), true);
                    checkedListBoxData.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Makes sure every required system custom column is present as a CustomColumns detail in
        /// the working copy, adding rows as needed; it reads currentFilter, so it is only called
        /// once currentFilter is set.
        /// </summary>
        private void ValidateCheckedCustomColumns()
        {
            if (currentfilterDetailList == null)
                return;

            FilterDataTypes fdType = (FilterDataTypes)cbFilterDataType.SelectedItemTag;

            foreach (BDCustomColumns cColumn in customColumnsList)
                if (cColumn.Required && cColumn.IsSystem)
                {
                    bool found = false;
                    foreach (BDOrganizationFilterDetail fDetail in currentfilterDetailList)
                        if (fDetail.FilterDataTypes == FilterDataTypes.CustomColumns && fDetail.DataSys == cColumn.CustomColumnSys)
                        {
                            found = true;
                            break;
                        }

                    // New rows use Sys 0 and the working filter's Sys, the same form ItemCheck
                    // uses for checked items.
                    if (!found)
                        currentfilterDetailList.Add(new BDOrganizationFilterDetail(0, currentFilter.OrganizationFilterSys, (int)FilterDataTypes.CustomColumns, cColumn.CustomColumnSys,
                    0));
                }
        }

        #endregion
    }
}
