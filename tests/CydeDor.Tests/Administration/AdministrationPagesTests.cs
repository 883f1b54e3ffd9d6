/*
 * Drives the administration pages the way a user would, inside ProgramShell.Run after
 * ProgramShell.LogIn, by pressing their private button and menu handlers and reading their private
 * controls through reflection. OnPage hosts a single page in a plain form, while OnSettingsGrid
 * opens the whole AdministrationForm and waits for its settings grid to load. Field and Call are
 * the two reflection helpers every test goes through, and ProgramShell.WaitFor stands between an
 * action and its check wherever a BackgroundWorker or cache refresh finishes the work later. Names
 * carry a time stamp so repeated runs against the same database add new records instead of
 * colliding with earlier ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using CydeDor.Forms.Administration;
using CydeDor.Forms.Administration.AdministrationUC;
using CydeDor.UserControls.Administration;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using HelperLibrary;
using Xunit;

namespace CydeDor.Tests
{
    /// <summary>
    /// Administration pages as the administration window hosts them (a page given the
    /// organisation), driven through their own buttons and menu handlers.
    /// </summary>
    public class AdministrationPagesTests
    {
        [Fact]
        public void CategoryAddedAtTheTopLevelIsStoredAndShownEmpty()
        {
            // The stamp runs down to milliseconds, for example "Top 142501337", so a name left by
            // an earlier run is not matched.
            string name = "Top " + DateTime.Now.ToString("HHmmssfff");
            OnPage<CustomColumnsUC>(page =>
            {
                // The page loads its tree in the background, so the menu handler is only called
                // once loading has finished; the wait gives up after 20.
                Assert.True(ProgramShell.WaitFor(() => page.IsCustomColumnsLoaded && !page.IsLoadingData, 20));
                // With no sort of the user's, the fields are in their Position order.
                Assert.Equal(SortOrder.Ascending, Field<TreeListColumn>(page, "treeListColumnPosition").SortOrder);
                // The handler opens the panel for a category with no parent, and Save then stores
                // what was typed into txtName.
                Call(page, "toRootMenuToolStripMenuItem_Click");
                Field<TextBox>(page, "txtName").Text = name;
                Call(page, "buttonSave_Click");
                TreeList tree = Field<TreeList>(page, "treeListColumns");
                // Only root nodes are searched, so a match here also proves the category was
                // stored at the top level and not under the focused node.
                Func<TreeListNode> added = () => tree.Nodes.Cast<TreeListNode>().FirstOrDefault(n => (n.Tag as BDColumnCategories)?.ColumnCategoryName == name);
                // Saving reloads the tree, so the node is looked for again on each poll rather
                // than held once.
                Assert.True(ProgramShell.WaitFor(() => added() != null && !page.IsLoadingData, 20));
                Assert.True(added().Visible);
            });
        }

        [Fact]
        public void TextFieldIsAddedAndEditedWithItsLengthAndAnEditedSystemTextFieldKeepsItsLengthAndPlainText()
        {
            string name = "Badge " + DateTime.Now.ToString("HHmmssfff");
            OnPage<CustomColumnsUC>(page =>
            {
                TreeList tree = Field<TreeList>(page, "treeListColumns");
                NumericUpDown length = Field<NumericUpDown>(page, "numLength");
                AdvComboBox format = Field<AdvComboBox>(page, "cmbDataFormat");
                // Each call re-reads the database, and table 1 of that call holds the custom
                // columns, so the stored length and description are checked rather than what the
                // page still holds. Single throws if the name matches no column or several.
                Func<string, BDCustomColumns> stored = column => DataAccessBase<BDCustomColumns>.StaticListFromDataSet(
                    EIOBoardData.DABoard.GetAllAtOnceColumnCategories_CustomColumns_ColumnOptions(page.OrganizationSys)[1]).Single(c => c.ColumnName == column);
                // Selects the Contact category, or a field in it, and opens the menu item's panel.
                Action<string, string> open = (field, handler) =>
                {
                    // Every opening waits for a reload, because each Save before it starts one and
                    // replaces the tree's nodes.
                    Assert.True(ProgramShell.WaitFor(() => page.IsCustomColumnsLoaded && !page.IsLoadingData, 20));
                    TreeListNode contact = tree.Nodes.Cast<TreeListNode>().Single(n => (n.Tag as BDColumnCategories)?.SystemName == "Contact");
                    // Null means the Contact category node itself, for the add handler; a name
                    // means that field's node under Contact, for the edit handler.
                    tree.FocusedNode = field == null ? contact : contact.Nodes.Cast<TreeListNode>().Single(n => (n.Tag as BDCustomColumns)?.ColumnName == field);
                    Call(page, handler);
                    // Each opened panel, for a new field, an edited one or the system field, is
                    // expected to show the plain-text format.
                    Assert.Equal(StringDataFormats.Normal, ((BDDataTypeFormats)format.SelectedItemTag).StringDataFormat);
                };
                open(null, "addCustomColumnToolStripMenuItem_Click");
                // More than one format is offered, and index 0 is the one the lambda has just
                // checked to be Normal.
                Assert.True(format.Items.Count > 1 && format.SelectedIndex == 0, "plain text first among the text formats");
                Field<TextBox>(page, "txtName").Text = name;
                length.Value = 30;
                Call(page, "buttonSave_Click");
                // The typed length of 30 must reach the stored column, not just the spin box.
                Assert.Equal(30, stored(name).Length);

                // Reopening the field must bring back its stored length of 30 before it is changed
                // to 40.
                open(name, "editToolStripMenuItem_Click");
                Assert.Equal(30, length.Value);
                length.Value = 40;
                Field<TextBox>(page, "txtDescription").Text = "Staff badge";
                Call(page, "buttonSave_Click");
                Assert.Equal(new object[] { 40, "Staff badge" }, new object[] { stored(name).Length, stored(name).Description });

                // Position is a system text field under Contact, and only its description is
                // changed.
                open("Position", "editToolStripMenuItem_Click");
                Field<TextBox>(page, "txtDescription").Text = "Job title";
                Call(page, "buttonSave_Click");
                // Its stored length stays 200 after the save, even though only the description was
                // edited on the panel.
                Assert.Equal(new object[] { 200, "Job title" }, new object[] { stored("Position").Length, stored("Position").Description });
                Assert.False(ProgramShell.IsMessageShown(""), "no error box");
            });
        }

        [Fact]
        public void DoorsAddedShowTheirNamesAndTheButtonsReadNewAgain()
        {
            string stamp = DateTime.Now.ToString("HHmmssfff");
            OnPage<DoorsManagementUC>(page =>
            {
                // The door list is filled by this worker, and the grid is only compared once it
                // has stopped.
                BackgroundWorker loader = Field<BackgroundWorker>(page, "bwLoadDoors");
                DataGridView grid = Field<DataGridView>(page, "dgvDoors");
                foreach (string name in new[] { "Front " + stamp, "Back " + stamp })
                {
                    Assert.True(ProgramShell.WaitFor(() => !loader.IsBusy, 20));
                    // The same handler is called before and after the fields are filled; after the
                    // second call the caption is expected back at "&New".
                    Call(page, "btnNew_Click");
                    Field<TextBox>(page, "txtDoorName").Text = name;
                    Field<TextBox>(page, "txtDoorID").Text = name;
                    Call(page, "btnNew_Click");
                    // The new name must appear in the colDoorName column after the worker reloads
                    // the grid.
                    Assert.True(ProgramShell.WaitFor(() => !loader.IsBusy && grid.Rows.Cast<DataGridViewRow>().Any(r => name.Equals(r.Cells["colDoorName"].Value)), 20));
                    Assert.Equal("&New", Field<Button>(page, "btnNew").Text);
                }
            });
        }

        [Fact]
        public void ResourceSavedIsListedAndReadByTheOtherScreens()
        {
            string name = "Projector " + DateTime.Now.ToString("HHmmssfff");
            OnPage<ResourcesManagementUC>(page =>
            {
                // New clears the form for an entry, and Save stores it and selects it in the list.
                Call(page, "btnNew_Click");
                Field<TextBox>(page, "txtName").Text = name;
                Call(page, "btnSave_Click");
                Assert.Equal(name, ((BDResource)Field<ListBox>(page, "lbResources").SelectedItem).ResourceName);
                // The resource must also be in DAResource's shared current list, which is where
                // the other screens read resources.
                Assert.Contains(DAResource.CurrentObject.List, r => r.ResourceName == name);
            });
        }

        [Fact]
        public void FilterKeepsTheOptionsTickedForADropDownListColumnAndLeavesAnotherUnfiltered()
        {
            string stamp = DateTime.Now.ToString("HHmmssfff");
            OnPage<FiltersUC>(page =>
            {
                // The filter data and the columns are read for the logged-in user's organisation,
                // the one OnPage gave the page.
                int organization = EIOBoardData.DABoard.CurrentUser.OrganizationSys;
                // One call returns every table the filter page uses. In this test, table 11 holds
                // the column categories, table 10 the filter's per-column rows and table 5 the
                // filter details.
                Func<DataSet[]> data = () => EIOBoardData.DABoard.GetAllAtOnceLocations_Groups_Statuses_CColumns_Filters_FDetails_CCOptions_Resources_Customers_NOptions_FCColumns_CCategories(organization);
                // Two "Drop Down List" columns of the people's fields, as the Custom Columns page adds them under Contact.
                int contact = DataAccessBase<BDColumnCategories>.StaticListFromDataSet(data()[11]).First(c => c.SystemName == "Contact").ColumnCategorySys;
                // Inserts a Drop Down List column under Contact straight through the board,
                // skipping the Custom Columns page, and returns CustomColumnSys from the first row
                // of the first table in the result.
                Func<string, int> addColumn = name => Convert.ToInt32(EIOBoardData.DABoard.InsertUpdateCustomColumns(null, name, "", true, (int)SettingValueTypes.DropdownList, contact, null, false,
                    organization, false, null, null, true, null, null, "", false, false, false, false, false, false, 50, null).Tables[0].Rows[0]["CustomColumnSys"]);
                // Dept gets two options and Site gets one, so the filter can keep a part of Dept
                // while leaving Site untouched.
                int dept = addColumn("Dept " + stamp), site = addColumn("Site " + stamp);
                foreach (string option in new[] { "Sales", "Support" })
                    EIOBoardData.DABoard.InsertUpdateCustomColumnOptions(null, dept, option, 1, true);
                EIOBoardData.DABoard.InsertUpdateCustomColumnOptions(null, site, "North", 1, true);
                // The cache is refreshed so the page's column list picks up the two columns; the
                // wait below polls until both show up there and the filter loader is idle.
                EIOBoardData.DABoard.RefreshCacheAsync();
                AdvComboBox columns = page.cbCustomColumn;
                // Items are matched by the CustomColumnSys of their BDCustomColumns tag, and null
                // is returned until that column is listed.
                Func<int, Item> column = sys => columns.Items.Cast<Item>().FirstOrDefault(i => ((BDCustomColumns)i.Tag).CustomColumnSys == sys);
                Assert.True(ProgramShell.WaitFor(() => column(dept) != null && column(site) != null && !Field<BackgroundWorker>(page, "bwLoadFilters").IsBusy, 20));

                AdvComboBox type = page.cbFilterDataType;
                // The filter type must be custom column options before New, so the column combo
                // and the option list apply.
                type.SelectedItem = type.Items.Cast<Item>().Single(i => FilterDataTypes.CustomColumnOptions.Equals(i.Tag));
                Call(page, "buttonNew_Click");
                columns.SelectedItem = column(dept);
                CheckBox all = Field<CheckBox>(page, "chkAllItems");
                CheckedListBox options = Field<CheckedListBox>(page, "checkedListBoxData");
                // Unticking "all items" lets options be chosen one by one; only Sales is then
                // ticked, so Support stays out.
                all.Checked = false;
                options.SetItemChecked(options.Items.Cast<BDCustomColumnOptions>().ToList().FindIndex(o => o.OptionName == "Sales"), true);
                Field<TextBox>(page, "textBoxName").Text = "Sales only " + stamp;
                // The second call to the New handler stores the filter under the typed name.
                Call(page, "buttonNew_Click");

                ListBox filters = Field<ListBox>(page, "listBoxFilter");
                Assert.True(ProgramShell.WaitFor(() => filters.Items.Cast<BDOrganizationFilter>().Any(f => f.OrganizationFilterName == "Sales only " + stamp) && !Field<BackgroundWorker>(page, "bwLoadFilters").IsBusy, 20));
                BDOrganizationFilter saved = filters.Items.Cast<BDOrganizationFilter>().Single(f => f.OrganizationFilterName == "Sales only " + stamp);
                DataSet[] stored = data();
                // Dept's row for this filter must record that not all of its options are kept.
                Assert.False(DataAccessBase<BDOrganizationFilterCustomColumn>.StaticListFromDataSet(stored[10]).Single(c => c.OrganizationFilterSys == saved.OrganizationFilterSys && c.CustomColumnSys == dept).AllCustomColumnOptions);
                // Single means the filter has exactly one detail row, and it belongs to Dept;
                // Site, never touched, adds none.
                Assert.Equal(dept, DataAccessBase<BDOrganizationFilterDetail>.StaticListFromDataSet(stored[5]).Single(d => d.OrganizationFilterSys == saved.OrganizationFilterSys).CustomColumnSys);

                // Shown again: Dept filtered to Sales, Site left unfiltered.
                filters.SelectedItem = saved;
                // Choosing the filter and then Dept must bring back the stored choice: the box
                // unticked and Sales alone ticked.
                columns.SelectedItem = column(dept);
                Assert.False(all.Checked);
                Assert.Equal(new[] { "Sales" }, options.CheckedItems.Cast<BDCustomColumnOptions>().Select(o => o.OptionName));
                columns.SelectedItem = column(site);
                // Site was never filtered, so its "all items" box reads ticked.
                Assert.True(all.Checked);
            });
        }

        [Fact]
        public void FileUploadedForAFieldIsStoredByteForByte()
        {
            string stamp = DateTime.Now.ToString("HHmmssfff");
            // The file is written to the temporary folder with a time-stamped name, so it does not
            // clash with an earlier run.
            string path = Path.Combine(Path.GetTempPath(), "Badge " + stamp + ".pdf");
            byte[] bytes = { 0x25, 0x50, 0x44, 0x46, 0x2D, 0x31, 0x2E, 0x34, 0x0A };
            File.WriteAllBytes(path, bytes);
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                int organization = EIOBoardData.DABoard.CurrentUser.OrganizationSys;
                Func<DataSet[]> data = () => EIOBoardData.DABoard.GetAllAtOnceColumnCategories_CustomColumns_ColumnOptions(organization);
                // In this call's result, table 0 holds the categories and table 1 the custom
                // columns.
                int contact = DataAccessBase<BDColumnCategories>.StaticListFromDataSet(data()[0]).First(c => c.SystemName == "Contact").ColumnCategorySys;
                // The column is inserted as a file field so that the file manager accepts an
                // upload for it.
                int sys = Convert.ToInt32(EIOBoardData.DABoard.InsertUpdateCustomColumns(null, "Badge " + stamp, "", true, (int)SettingValueTypes.ManageFieldsFile, contact, null, false,
                    organization, false, null, null, true, null, null, "", false, false, false, false, false, false, 50, null).Tables[0].Rows[0]["CustomColumnSys"]);
                // The column is read back as an object, which is handed to the manager and
                // afterwards checked for its FileSys.
                BDCustomColumns column = DataAccessBase<BDCustomColumns>.StaticListFromDataSet(data()[1]).Single(c => c.CustomColumnSys == sys);
                // As Manage fields file... opens it for the field, its Upload button then picking the file.
                using (Form manager = (Form)Activator.CreateInstance(typeof(CustomColumnFileManagerForm), true))
                using (Timer pick = new Timer { Interval = 200 })
                {
                    // Sets the private field the manager reads for the column it works on.
                    typeof(CustomColumnFileManagerForm).GetField("customColumn", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, column);
                    manager.Show();
                    // btnUpload_Click shows its dialog and does not return until that dialog
                    // closes, so the timer, firing every 200 ms while the dialog is up, fills it
                    // in and presses Open. It checks open forms by the title "Upload File" and
                    // does nothing until it finds one.
                    pick.Tick += (sender, e) =>
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Upload File");
                        if (dialog == null) return;
                        pick.Stop();
                        Func<Control, IEnumerable<Control>> all = null;
                        // Recursive walk over every descendant control; the lambda is declared
                        // null first so that it can call itself.
                        all = parent => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(all(c)));
                        // The dialog's editable file-name box is the first combo box with the
                        // DropDown style, and the path is typed there.
                        all(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                        all(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
                    };
                    pick.Start();
                    Call(manager, "btnUpload_Click");
                    // The handler writes the stored file's key onto the same column object the
                    // test handed it.
                    Assert.True(column.FileSys > 0);
                    // The download must equal the written bytes exactly, in length and in order.
                    Assert.Equal(bytes, EIOBoardData.DABoard.DownloadFile(column.FileSys));
                }
            });
        }

        [Fact]
        public void WorkItemStatusTakesANamedColour()
        {
            OnPage<WorkItemStatusManagementUC>(page =>
            {
                int organization = EIOBoardData.DABoard.CurrentUser.OrganizationSys;
                BackgroundWorker loader = Field<BackgroundWorker>(page, "backgroundWorkerLoadWorkItemColors");
                DataGridView grid = Field<DataGridView>(page, "dataGridViewStatuses");
                // More than one row is required because row 1 is edited below.
                Assert.True(ProgramShell.WaitFor(() => !loader.IsBusy && grid.Rows.Count > 1, 20));
                // Single throws unless the organisation has exactly one colour named Orange.
                int orange = EIOBoardData.DABoard.GetStatusColors(organization).Tables[0].Rows.Cast<DataRow>()
                    .Where(r => (string)r["ColorName"] == "Orange").Select(r => Convert.ToInt32(r["ColorSys"])).Single();
                grid.Rows[1].Selected = true;
                // The first press starts editing the selected status, and the second, after the
                // colour is set, saves it.
                Call(page, "buttonEdit_Click");
                // The private SelectedColorSys property stands in for picking a colour on the
                // page.
                page.GetType().GetProperty("SelectedColorSys", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, orange);
                Call(page, "buttonEdit_Click");
                Assert.True(ProgramShell.WaitFor(() => !loader.IsBusy, 20));
                // Row 1 of the stored statuses is compared, so the test expects the grid and the
                // stored table to list statuses in the same order.
                Assert.Equal(orange, Convert.ToInt32(EIOBoardData.DABoard.GetWorkItemStatusColors(organization).Tables[0].Rows[1]["ColorSys"]));
            });
        }

        [Fact]
        public void SettingsPageShowsTheUpdateStatusButtonsTimes()
        {
            OnSettingsGrid((page, grid) =>
            {
                // The defaults column shows 8:00 in the 12-hour "hh:mm tt" form, for example
                // "08:00" followed by the culture's AM designator.
                Assert.Equal(DateTime.Today.AddHours(8).ToString("hh:mm tt"), SettingCell(grid, "Button 1 time", "gridColumnEIOBoardDefaults").FormattedValue);
            });
        }

        [Fact]
        public void SettingsPageTickBoxFlipsOnceAClick()
        {
            OnSettingsGrid((page, grid) =>
            {
                // Clicked as the current cell, then while another row is current.
                foreach (string current in new[] { "Grid lines", "Large buttons" })
                {
                    // Grid lines is the cell clicked both times; only the current cell differs
                    // between the two runs.
                    DataGridViewCell cell = SettingCell(grid, "Grid lines", Deployable);
                    bool before = (bool)cell.Value;
                    grid.CurrentCell = SettingCell(grid, current, Deployable);
                    Rectangle bounds = grid.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
                    // Packs the cell's centre as y in the high 16 bits and x in the low 16; for
                    // X=100, Width=40, Y=50, Height=20 it gives x=120, y=60 and (60<<16)|120 =
                    // 3932280.
                    IntPtr point = (IntPtr)(((bounds.Y + bounds.Height / 2) << 16) | (bounds.X + bounds.Width / 2));
                    MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
                    // The two messages go straight to the grid's WndProc at that point, so there
                    // is no real pointer or window focus involved.
                    wndProc.Invoke(grid, new object[] { Message.Create(grid.Handle, 0x201, (IntPtr)1, point) });
                    wndProc.Invoke(grid, new object[] { Message.Create(grid.Handle, 0x202, IntPtr.Zero, point) });
                    // The condition never holds, so the wait runs out its full limit of 1 before
                    // the value is read.
                    ProgramShell.WaitFor(() => false, 1);
                    // The box must flip exactly once per click, and the flip must reach the page's
                    // organisation value too.
                    Assert.Equal(!before, cell.Value);
                    Assert.Equal(!before, page.GetSettingItemValue<bool>(SettingTypes.ShowGridLinesInTheStandardAndMiniView, before, OrgUserSettingsMode.Organization));
                }
            });
        }

        [Fact]
        public void SettingsPageTakesATimeTypedAsShown()
        {
            OnSettingsGrid((page, grid) =>
            {
                string shown = DateTime.Today.AddHours(9).ToString("hh:mm tt");
                DataGridViewCell cell = SettingCell(grid, "Button 1 time", Deployable);
                grid.CurrentCell = cell;
                // The editor is opened, given the text as shown, and the edit ended, so the cell
                // must parse the text back into a time.
                grid.BeginEdit(true);
                grid.EditingControl.Text = shown;
                grid.EndEdit();
                Assert.False(grid.IsCurrentCellInEditMode);
                Assert.Equal(shown, cell.FormattedValue);
                // "09:00" plus the AM designator must be stored as a TimeSpan of nine hours.
                Assert.Equal(TimeSpan.FromHours(9), page.GetSettingItemValue<TimeSpan>(SettingTypes.Button1UpdateTimeAt, TimeSpan.Zero, OrgUserSettingsMode.Organization));
            });
        }

        [Fact]
        public void SettingsPageKeepsANumberTypedWithinItsEditorsLimits()
        {
            OnSettingsGrid((page, grid) =>
            {
                // "Button 1 amount"'s spin editor takes 1 at least.
                foreach (int typed in new[] { 12, 0 })
                {
                    TypeInEditor(grid, SettingCell(grid, "Button 1 amount", Deployable), typed.ToString(), Keys.Enter);
                    // Typing 12 keeps 12, and typing 0 is raised to 1, both in the cell and in the
                    // stored setting.
                    Assert.Equal(Math.Max(typed, 1).ToString(), SettingCell(grid, "Button 1 amount", Deployable).FormattedValue);
                    Assert.Equal(Math.Max(typed, 1), page.GetSettingItemValue<int>(SettingTypes.Button1UpdateAfter, 0, OrgUserSettingsMode.Organization));
                }
            });
        }

        [Fact]
        public void SettingsPageListsShowTheValuesNamesAndStoreAPickedNameAsItsNumber()
        {
            OnSettingsGrid((page, grid) =>
            {
                DataGridViewCell cell = SettingCell(grid, "Button 1 type", Deployable);
                Assert.Equal("Minute", cell.FormattedValue);
                Assert.Equal("Menu Option", SettingCell(grid, "Left mouse click", Deployable).FormattedValue);
                grid.CurrentCell = cell;
                grid.BeginEdit(true);
                ListBox list = null;
                // The drop-down list opens as its own form, so every open form is searched for the
                // first ListBox until one shows up, within a limit of 5.
                Assert.True(ProgramShell.WaitFor(() => (list = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<ListBox>()).FirstOrDefault()) != null, 5));
                list.SelectedIndex = list.FindStringExact("Hour");
                // Enter is passed to the list's OnKeyDown directly, without any message being
                // sent, to accept the chosen item.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { new KeyEventArgs(Keys.Enter) });
                Assert.True(ProgramShell.WaitFor(() => "Hour".Equals(cell.FormattedValue), 5));
                RepositorySettingItem setting = (RepositorySettingItem)typeof(OrgUserSettingsUC).GetMethod("FindSettingItem", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { SettingTypes.Button1UpdateType });
                // The picked name "Hour" is kept as its number, "2", in the setting's value
                // string.
                Assert.Equal("2", setting.OrganizationUserSettingValue);
            });
        }

        [Fact]
        public void SettingsPageEditorTakesEnterTabAndEscapeWithoutTheGridsPreProcessing()
        {
            // The wizard's Administration waits in its Application.DoEvents loop, which hands the
            // keys to the cell's editor as here, without the pre-processing that gives them to the grid.
            OnSettingsGrid((page, grid) =>
            {
                DataGridViewCell time = SettingCell(grid, "Button 1 time", Deployable);
                DataGridViewCell amount = SettingCell(grid, "Button 1 amount", Deployable);
                TypeInEditor(grid, time, DateTime.Today.AddHours(9).ToString("hh:mm tt"), Keys.Enter);
                // Setting a value in the deployable column ticks this row's "use organisation
                // setting value" column.
                Assert.Equal(true, SettingCell(grid, "Button 1 time", "gridColumnUseOrganizationSettingValue").Value);
                TypeInEditor(grid, amount, "20", Keys.Tab);
                // Tab ends the edit and moves the current cell to another column.
                Assert.NotEqual(amount.ColumnIndex, grid.CurrentCell.ColumnIndex);
                // Both Escapes cancel their edits, so 25 and "abc" are dropped and the 9:00 and 20
                // typed before must still be the stored values.
                TypeInEditor(grid, amount, "25", Keys.Escape);
                TypeInEditor(grid, time, "abc", Keys.Escape);
                // An Escape that cancels an edit is not the page's Escape too, which reloads the settings.
                Assert.True(ProgramShell.WaitFor(() => !Field<BackgroundWorker>(page, "bwLoader").IsBusy, 20));
                Assert.Equal(TimeSpan.FromHours(9), page.GetSettingItemValue<TimeSpan>(SettingTypes.Button1UpdateTimeAt, TimeSpan.Zero, OrgUserSettingsMode.Organization));
                Assert.Equal(20, page.GetSettingItemValue<int>(SettingTypes.Button1UpdateAfter, 0, OrgUserSettingsMode.Organization));
            });
        }

        [Fact]
        public void SettingsPageKeepsItsFirstRowsInReachAfterEnterAndAGroupCollapsed()
        {
            OnSettingsGrid((page, grid) =>
            {
                GridView view = Field<GridView>(page, "gridViewSettings");
                grid.CurrentCell = SettingCell(grid, "Button 1 time", Deployable);
                // Climbs from the focused row to its top group, stopping when the parent handle is
                // InvalidRowHandle.
                int group = view.FocusedRowHandle;
                while (view.GetParentRowHandle(group) != GridControl.InvalidRowHandle)
                    group = view.GetParentRowHandle(group);
                // The row at the grid's top: the first group's (General, -1) while the rows above can be reached.
                Func<int> top = () => view.CalcHitInfo(new Point(grid.RowHeadersWidth + 20, grid.ColumnHeadersHeight + 5)).RowHandle;
                view.CollapseAllGroups();
                // Every group is collapsed except the one holding Button 1 time, which is expanded
                // along with its child groups.
                view.ExpandGroupRow(group, true);
                TypeInEditor(grid, SettingCell(grid, "Button 1 time", Deployable), DateTime.Today.AddHours(9).ToString("hh:mm tt"), Keys.Enter);
                // After Enter, and again after that group is collapsed, the top row must still be
                // -1, the General group, so nothing above it has scrolled out of reach.
                Assert.Equal(-1, top());
                view.CollapseGroupRow(group);
                Assert.Equal(-1, top());
            });
        }

        [Fact]
        public void SettingsPageShowsItsLastRowAboveTheNoteUnderTheGrid()
        {
            OnSettingsGrid((page, grid) =>
            {
                // Making the last row current scrolls it into view before its rectangle is read.
                grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells[Deployable];
                Rectangle row = grid.GetRowDisplayRectangle(grid.CurrentCell.RowIndex, false);
                // The row's bottom, measured on the page, must lie below the grid's top and no
                // lower than the top of the note box under the grid.
                Assert.InRange(grid.Top + row.Bottom, grid.Top + 1, Field<TextBox>(page, "textBox1").Top);
            });
        }

        [Fact]
        public void EachPageGetsAtLeastItsDesignedSizeAtTheWindowsOpeningSize()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                using (AdministrationForm admin = new AdministrationForm())
                {
                    admin.Show();
                    // Every page tab in tcAdmin is checked, each one's first control being its
                    // content.
                    foreach (TabPage page in Field<TabControl>(admin, "tcAdmin").TabPages)
                    {
                        // A new page of the kind has its designed size (as Mono scales it to the font).
                        Control content = page.Controls[0];
                        // A fresh instance of the same type gives the designed size, and it is
                        // disposed after the comparison.
                        using (Control designed = (Control)Activator.CreateInstance(content.GetType()))
                            Assert.True(content.Width >= designed.Width && content.Height >= designed.Height, page.Text + ": " + content.Size + " " + designed.Size);
                    }
                }
            });
        }

        /// <summary>
        /// Shows the page in a window and gives it the organisation, as AdministrationForm.LoadPage does.
        /// </summary>
        private static void OnPage<T>(Action<T> test) where T : Control, IAdministrationTab, new()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                using (Form host = new Form())
                {
                    // T's parameterless constructor builds the page, and it fills the host form.
                    T page = new T();
                    page.Dock = DockStyle.Fill;
                    host.Controls.Add(page);
                    host.Show();
                    // The organisation is set only after the form is shown.
                    page.OrganizationSys = EIOBoardData.DABoard.CurrentUser.OrganizationSys;
                    test(page);
                }
            });
        }

        /// <summary>
        /// Name of the column that holds the editable setting values.
        /// </summary>
        private const string Deployable = "gridColumnOrganizationUserSettingValue";

        /// <summary>
        /// Opens Administration ▸ Settings in the real administration window, its groups expanded.
        /// </summary>
        private static void OnSettingsGrid(Action<OrgUserSettingsUC, GridControl> test)
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                using (AdministrationForm admin = new AdministrationForm())
                {
                    admin.Show();
                    // The Settings page is taken from the administration window's own private
                    // field rather than built on its own.
                    OrgUserSettingsUC page = Field<OrgUserSettingsUC>(admin, "orgUserSettingsUC");
                    GridControl grid = Field<GridControl>(page, "gridControlSettings");
                    // The rows exist only after bwLoader finishes; the wait fails after 20.
                    Assert.True(ProgramShell.WaitFor(() => !Field<BackgroundWorker>(page, "bwLoader").IsBusy && grid.Rows.Count > 0, 20));
                    // Groups are expanded so every setting's row is shown before a test looks it
                    // up.
                    Field<GridView>(page, "gridViewSettings").ExpandAllGroups();
                    test(page, grid);
                }
            });
        }

        private static DataGridViewCell SettingCell(GridControl grid, string description, string column)
        {
            // Rows are matched by the description's formatted text; Single throws if none or
            // several match.
            return grid.Rows.Cast<DataGridViewRow>().Single(r => description.Equals(r.Cells["gridColumnDescription"].FormattedValue)).Cells[column];
        }

        /// <summary>
        /// Types the text in the cell's editor and sends the key's message straight to it, as
        /// Application.DoEvents dispatches it; the edit has ended after it, the grid keeping the keys.
        /// </summary>
        private static void TypeInEditor(GridControl grid, DataGridViewCell cell, string text, Keys key)
        {
            // The cell is made current and its editor opened and focused, so the key goes to the
            // editor and not to the grid.
            grid.CurrentCell = cell;
            grid.BeginEdit(true);
            Control editor = grid.EditingControl;
            editor.Focus();
            editor.Text = text;
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            // The key code goes in as the message's wParam, straight to the editor's WndProc, so
            // no pre-processing by the grid or form runs first.
            wndProc.Invoke(editor, new object[] { Message.Create(editor.Handle, 0x100, (IntPtr)(int)key, IntPtr.Zero) });
            // The key alone must end the edit and give the focus back to the grid.
            Assert.False(grid.IsCurrentCellInEditMode);
            Assert.True(grid.Focused);
            // The key's release reaches the grid, which now has the focus.
            wndProc.Invoke(grid, new object[] { Message.Create(grid.Handle, 0x101, (IntPtr)(int)key, IntPtr.Zero) });
        }

        private static T Field<T>(object owner, string name)
        {
            // Only instance non-public fields declared on the owner's runtime type are found; a
            // name that isn't there makes GetField return null and the call throw.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void Call(object owner, string handler)
        {
            // Handlers get a null sender and EventArgs.Empty; a handler whose second parameter is
            // a type derived from EventArgs makes Invoke throw.
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, EventArgs.Empty });
        }
    }
}
