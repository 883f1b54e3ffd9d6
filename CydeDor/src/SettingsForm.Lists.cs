/*
 * Fills the settings form's list controls: the calendar combo, the location combo and a panel of
 * checkboxes, one per custom column. It also hides the base wait-cursor and BeginInvoke members.
 * Column and location loading both read the category filter from cbFilter, so that combo should be
 * populated first; with nothing selected they pass a null filter. The calendar and location combos
 * restore a stored or previous selection and fall back to a fixed index. The BeginInvoke versions
 * return null instead of throwing when the form is disposed or the call fails.
 */
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using DevExpress.XtraEditors;
using GlobalLibrary;
using HelperLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CydeDor
{
    public partial class SettingsForm : Form
    {
        #region Private

        /// <summary>
        /// Rebuilds the calendar combo; tag -1 marks the user's own calendar, and every other item
        /// is tagged with its CalendarHeaderSys.
        /// </summary>
        private void LoadCalendars()
        {
            cbCalendar.SuspendLayout();
            // BeginUpdate and SuspendLayout stop repainting while items are cleared and re-added;
            // the finally block undoes both even if loading throws.
            cbCalendar.BeginUpdate();
            try
            {
                cbCalendar.Items.Clear();
                cbCalendar.Items.Add(new Item("<My Calendar>", -1));

                foreach (BDCalendarHeaders calendar in DACalendarHeaders.CurrentObject.List)
                {
                    cbCalendar.Items.Add(new Item(calendar.CalendarName, calendar.CalendarHeaderSys));
                }

                // When the stored calendar matches no item the index stays negative, and the
                // fallback below picks "<My Calendar>", which is always at index 0.
                cbCalendar.SelectedItemTag = EIOBoardData.DASettings.SelectedCalendar;
                // For the case that the SelectedItem was not found, select the first Item
                if (cbCalendar.SelectedIndex < 0 && cbCalendar.Items.Count > 0)
                {
                    cbCalendar.SelectedIndex = 0;
                }
            }
            finally
            {
                cbCalendar.EndUpdate();
                cbCalendar.ResumeLayout();
            }
        }

        /// <summary>
        /// When refreshVisibilityOnly is true and the panel already has checkboxes, only their
        /// Visible flags are updated and their Checked state is kept; otherwise the panel is
        /// rebuilt.
        /// </summary>
        private void LoadCustomColumns(bool refreshVisibilityOnly)
        {
            int? filterColumnCategorySys = null;
            if (cbFilter.SelectedIndex >= 0)
                filterColumnCategorySys = Convert.ToInt32(cbFilter.SelectedItemTag);

            List<BDCustomColumns> customTabsFromBoard = DACustomColumns.FilterList(filterColumnCategorySys, UserTypeBitLegendModes.Board);
            // Expands the filtered board columns to all columns beneath the Standard and Custom
            // category trees, combines both with Union and sorts them by name.
            customTabsFromBoard = DACustomColumns.GetColumnsRecursiveBeneathCategory(DAColumnCategories.CurrentObject.List, customTabsFromBoard, ColumnCategorySystems.Standard).Union(
                                      DACustomColumns.GetColumnsRecursiveBeneathCategory(DAColumnCategories.CurrentObject.List, customTabsFromBoard, ColumnCategorySystems.Custom)
                              ).OrderBy(x => x.ColumnName).ToList();

            tableLayoutPanelStandardColumns.SuspendLayout();
            try
            {
                if (refreshVisibilityOnly && tableLayoutPanelStandardColumns.Controls.Count > 0)
                {
                    // Every panel control is cast to CheckBox, so the panel must contain only the
                    // checkboxes this method adds.
                    foreach (CheckBox control in tableLayoutPanelStandardColumns.Controls)
                    {
                        BDCustomColumns customColumn = control.Tag as BDCustomColumns;
                        if (customColumn == null)
                            continue;

                        // The defect counter checkbox stays hidden whenever ShowCounterColumn is
                        // off, whatever the filter says.
                        if (customColumn.StandardColumn != null &&
                            customColumn.StandardColumn == StandardColumns.DefectCounter && !EIOBoardData.ShowCounterColumn)
                        {
                            control.Visible = false;
                            continue;
                        }

                        bool controlMustBeVisible = false;
                        // A checkbox is visible only if its column is in the filtered set; for
                        // example, if the filter yields columns 5 and 7, the checkbox for column 9
                        // is hidden.
                        foreach (BDCustomColumns station in customTabsFromBoard)
                        {
                            if (station.CustomColumnSys == customColumn.CustomColumnSys)
                            {
                                controlMustBeVisible = true;
                                break;
                            }
                        }

                        // Visible is assigned only when it differs, which avoids extra layout work
                        // for unchanged checkboxes.
                        if (control.Visible != controlMustBeVisible)
                        {
                            control.Visible = controlMustBeVisible;
                        }
                    }
                    return;
                }

                tableLayoutPanelStandardColumns.Controls.Clear();
                foreach (BDCustomColumns customColumn in DACustomColumns.CurrentObject.List.OrderBy(x => x.ColumnName).ToList())
                {
                    // Columns that pass this check get a checkbox even when the filter hides them,
                    // so a later visibility-only refresh can show them again.
                    if (customColumn.IsVisibleInSettingsForm(false))
                    {
                        CheckBox control = new CheckBox();
                        control.Tag = customColumn;
                        // The handler is attached before Checked is set, so a column that is
                        // stored as visible raises Control_ValueChanged during loading.
                        control.CheckedChanged += Control_ValueChanged;
                        control.AutoSize = true;
                        control.Text = customColumn.ColumnName;
                        control.Checked = EIOBoardData.DASettings.GetStandardColumnsVisible(customColumn);

                        if (customColumn.StandardColumn != null &&
                            customColumn.StandardColumn == StandardColumns.DefectCounter && !EIOBoardData.ShowCounterColumn)
                        {
                            control.Visible = false;
                        }
                        else
                        {
                            bool controlMustBeVisible = false;
                            foreach (BDCustomColumns station in customTabsFromBoard)
                            {
                                if (station.CustomColumnSys == customColumn.CustomColumnSys)
                                {
                                    controlMustBeVisible = true;
                                    break;
                                }
                            }
                            control.Visible = controlMustBeVisible;
                        }

                        tableLayoutPanelStandardColumns.Controls.Add(control);
                    }
                }
            }
            finally
            {
                tableLayoutPanelStandardColumns.ResumeLayout();
            }
        }

        /// <summary>
        /// Location items carry string tags, unlike the calendar items: "-1" means all locations
        /// and "-2" means the user's own location.
        /// </summary>
        private void LoadLocations()
        {
            int? filterColumnCategorySys = null;
            if (cbFilter.SelectedIndex >= 0)
                filterColumnCategorySys = Convert.ToInt32(cbFilter.SelectedItemTag);

            List<BDLocation> locations = DALocation.FilterList(filterColumnCategorySys);

            cbLocation.SuspendLayout();
            cbLocation.BeginUpdate();
            try
            {
                // The current selection is captured before the items are cleared, so a filter
                // change keeps the same location if it is still listed.
                int? oldSelectedValue = null;
                // Store the current selection, so it can be restored after the filter changed
                if (cbLocation.SelectedItemTag != null)
                    oldSelectedValue = Convert.ToInt32(cbLocation.SelectedItemTag);

                cbLocation.Items.Clear();
                cbLocation.Items.Add(new Item("<All>", "-1"));
                cbLocation.Items.Add(new Item("<My Location>", "-2"));

                foreach (BDLocation location in locations)
                {
                    cbLocation.Items.Add(new Item(location.LocationName, location.OrganizationLocationSys.ToString()));
                }

                if (oldSelectedValue.HasValue)
                    cbLocation.SelectedItemTag = oldSelectedValue.Value.ToString();
                else
                    cbLocation.SelectedItemTag = EIOBoardData.DASettings.SelectedLocation.ToString(); // Select the last used location of that user

                // For the case that still nothing selected
                if (cbLocation.SelectedIndex < 0)
                {
                    // Index 1 is "<My Location>" because exactly two fixed items are added before
                    // the real locations.
                    cbLocation.SelectedIndex = 1; // Select <My Location>
                }
            }
            finally
            {
                cbLocation.EndUpdate();
                cbLocation.ResumeLayout();
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// This hides the base property, so it applies only through a SettingsForm reference; it
        /// also sets Cursor directly to the wait or default cursor.
        /// </summary>
        public new bool UseWaitCursor
        {
            get { return base.UseWaitCursor; }
            set
            {
                base.UseWaitCursor = value;
                if (value)
                    Cursor = Cursors.WaitCursor;
                else
                    Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns null without throwing if the form is disposed or the base call fails, for
        /// example before a handle exists; the exception is written to Trace, so callers must
        /// accept a null result.
        /// </summary>
        public new IAsyncResult BeginInvoke(Delegate method)
        {
            if (IsDisposed)
                return null;

            IAsyncResult result = null;
            try
            {
                result = base.BeginInvoke(method);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            return result;
        }

        /// <summary>
        /// Same guard as the single-delegate version, passing the arguments through to the
        /// delegate.
        /// </summary>
        public new IAsyncResult BeginInvoke(Delegate method, params object[] args)
        {
            if (IsDisposed)
                return null;

            IAsyncResult result = null;
            try
            {
                result = base.BeginInvoke(method, args);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            return result;
        }

        #endregion
    }
}
