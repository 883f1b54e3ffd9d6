/*
 * Drives the running program's windows to check the organisation's own fields end to end. Each
 * test runs inside ProgramShell.Run, logs in, adds fields under a time-stamped name through
 * AddField, then fills them and checks what is stored and shown again. The helpers find controls
 * by name or through private members: Node, ValueColumn, Editor and Drawn work on a
 * CustomColumnsUC's tree, and Page, Next, Back and Results step through the Add Patient wizard.
 * Modal dialogs are driven by InDialog, queued with BeginInvoke before the click that opens them.
 * Tests that add a required field delete it in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CydeDor;
using CydeDor.BasicData;
using CydeDor.ContactDetails;
using CydeDor.DataAccess;
using CydeDor.Forms.AddPatient;
using CydeDor.UserControls.Administration;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using GlobalLibrary;
using FarPoint.Win.Spread;
using HelperLibrary;
using Xunit;

namespace CydeDor.Tests
{
    /// <summary>
    /// The organisation's own fields as Administration ▸ Custom Columns adds them: a person's
    /// (Contact) fields in Edit Info and the contact details, and the fields of a status (the Status
    /// category the sign-up makes) in Add Patient and in a status history row.
    /// </summary>
    public class CustomFieldsTests
    {
        [Fact]
        public void EditInfoPicksADropDownListFieldFromItsOptionsAndContactDetailsShowItByNameRightAfterSave()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                // The hours-to-milliseconds stamp makes each run's field and patient names unique
                // within a day; for example, 9:05:07.125 gives "090507125".
                string stamp = DateTime.Now.ToString("HHmmssfff");
                int dept = AddField("Contact", "Dept " + stamp, SettingValueTypes.DropdownList, false, "Sales", "Support");
                int badge = AddField("Contact", "Badge " + stamp, SettingValueTypes.Text, false);
                ContactDetailsForm.ShowForm(EIOBoardData.DABoard.CurrentUser.UserSys);
                // ShowForm does not return the form, so the test waits for it to appear in the
                // open-forms list.
                Assert.True(ProgramShell.WaitFor(() => Application.OpenForms.OfType<ContactDetailsForm>().Any(), 20));
                using (ContactDetailsForm details = Application.OpenForms.OfType<ContactDetailsForm>().First())
                {
                    // The details form's own field list is found before editing so that, after the
                    // dialog closes, it can be checked for the new values without reopening
                    // anything.
                    CustomColumnsUC shown = (CustomColumnsUC)details.Controls.Find("customColumnsUC", true).First();
                    Assert.True(ProgramShell.WaitFor(() => Node(shown, dept) != null, 20));
                    // Edit Info's editor is modal: it is filled and saved from within its own loop.
                    Exception failure = null;
                    // Queued before the click below: the click blocks in the editor's modal loop,
                    // and this queued work runs inside that loop; any assertion failure is kept in
                    // failure rather than lost on the loop's thread.
                    details.BeginInvoke(new MethodInvoker(() => InDialog<MyInfoForm>(ref failure, editor =>
                    {
                        CustomColumnsUC fields = (CustomColumnsUC)editor.Controls.Find("customColumnsUC", true).First();
                        Assert.True(ProgramShell.WaitFor(() => Node(fields, dept) != null && Node(fields, badge) != null, 20));
                        // The value cell of a drop-down list field takes an image combo box
                        // editor, read through the private GetNodeRepositoryItem.
                        RepositoryItemImageComboBox list = Assert.IsType<RepositoryItemImageComboBox>(Editor(fields, dept));
                        Assert.Equal(new[] { "", "Sales", "Support" }, list.Items.Select(i => i.Description));
                        // A drop-down field's value is set as the chosen option's key, not its
                        // name; Option looks the key up.
                        Node(fields, dept).SetValue(ValueColumn(fields), Option(dept, "Support"));
                        Node(fields, badge).SetValue(ValueColumn(fields), "B-17");
                        ((Button)editor.Controls.Find("btnSave", true).First()).PerformClick();
                    })));
                    // Returns only once the modal editor has closed, after the queued work has
                    // clicked Save or InDialog has closed it on a failure.
                    Descendants<MyInfoUC>(details).Single().buttonEditInfo.PerformClick();
                    Assert.Null(failure);

                    // Shown again at once, the drop-down by its option's name.
                    Assert.True(ProgramShell.WaitFor(() => Convert.ToString(Node(shown, badge)?.GetValue(ValueColumn(shown))) == "B-17", 20));
                    Assert.Equal("Support", Drawn(shown, dept));
                }
            });
        }

        [Fact]
        public void AddPatientTakesTheStatusFieldsForThePatientShowsThemAgainAndARequiredOneStopsFinish()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                string stamp = DateTime.Now.ToString("HHmmssfff");
                // Three status fields: two optional, one of them a drop-down, and a required text
                // field left empty at first.
                int reason = AddField("Status", "Visit reason " + stamp, SettingValueTypes.Text, false);
                int room = AddField("Status", "Room " + stamp, SettingValueTypes.DropdownList, false, "A", "B");
                int triage = AddField("Status", "Triage " + stamp, SettingValueTypes.Text, true);
                try
                {
                    AddPatientForm wizard = OpenAddPatient("Pat" + stamp);
                    // No such patient yet: a new one, stored by the details page's NEXT.
                    ((Button)Page(wizard).Controls.Find("btnNewPatient", true).First()).PerformClick();
                    Next(wizard);
                    AddPatientBaseUC visit = Page(wizard);
                    // After the new patient's details, the wizard's next page is the status-change
                    // (visit) page holding the status fields.
                    Assert.IsType<AddPatientChangeStatusUC>(visit);
                    CustomColumnsUC fields = (CustomColumnsUC)visit.Controls.Find("customColumnsUC", true).First();
                    Assert.True(ProgramShell.WaitFor(() => Node(fields, triage) != null, 20));
                    // Layout checks: the current-patient label must not overlap the help text, and
                    // the field box must end within the page's height.
                    Assert.False(visit.Controls.Find("lblCurrentPatient", true).First().Bounds.IntersectsWith(visit.Controls.Find("tbHelpMessage", true).First().Bounds));
                    Assert.True(fields.Bottom <= visit.ClientSize.Height, "the fields box ends at " + fields.Bottom + " in a page " + visit.ClientSize.Height + " high");

                    // The first radio button on the page is checked so a status is chosen before
                    // NEXT.
                    Descendants<RadioButton>(visit).First().Checked = true;
                    Node(fields, reason).SetValue(ValueColumn(fields), "Checkup");
                    Node(fields, room).SetValue(ValueColumn(fields), Option(room, "B"));
                    Next(wizard);
                    // NEXT with the required field empty must name that field in a message and
                    // leave the wizard open.
                    Assert.True(ProgramShell.IsMessageShown("Triage " + stamp));
                    Assert.False(wizard.IsDisposed);
                    Node(fields, triage).SetValue(ValueColumn(fields), "Urgent");
                    // The patient's key is read before the last NEXT, because the wizard is
                    // disposed once it finishes.
                    int patient = wizard.SelectedPatient.ContactSys;
                    Next(wizard);
                    Assert.True(ProgramShell.WaitFor(() => wizard.IsDisposed, 20));
                    List<BDContactColumnValues> stored = DataAccessBase<BDContactColumnValues>.StaticListFromDataSet(EIOBoardData.DABoard.SearchContactColumnValues(null, patient, null, null, true));
                    Assert.Equal("Checkup", stored.Single(v => v.CustomColumnSys == reason).ColumnValue);
                    // The drop-down's value is stored as the option key written out as text.
                    Assert.Equal(Option(room, "B").ToString(), stored.Single(v => v.CustomColumnSys == room).ColumnValue);

                    // The same patient picked next time.
                    Assert.True(ProgramShell.WaitFor(() => DAContactColumnValues.CurrentObject.FindByContactSys(patient, true).Any(v => v.CustomColumnSys == room), 20));
                    wizard = OpenAddPatient("Pat" + stamp);
                    // Focusing row 0 picks the only patient the search finds, which is the one
                    // just created.
                    Results(wizard).FocusedRowHandle = 0;
                    Next(wizard);
                    fields = (CustomColumnsUC)Page(wizard).Controls.Find("customColumnsUC", true).First();
                    // Equals on the value object keeps this true only once the node exists and
                    // holds the stored text.
                    Assert.True(ProgramShell.WaitFor(() => Equals(Node(fields, reason)?.GetValue(ValueColumn(fields)), "Checkup"), 20));
                    Assert.Equal("B", Drawn(fields, room));
                    wizard.Close();
                }
                finally
                {
                    // The required field would stop the other tests' status changes.
                    EIOBoardData.DABoard.DeleteCustomColumns(triage);
                }
            });
        }

        [Fact]
        public void AddPatientsResultsShowTheBestMatchFocusedInItsOwnGroupAndEveryGroupOpen()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                // Two patients, Paul and Pat, whose last names both start with the returned name.
                string last = AddPaulAndPat();

                AddPatientForm wizard = OpenAddPatient(last, "Paul");
                GridView results = Results(wizard);
                // The row count here includes group rows: two open groups with one patient each
                // make four.
                Assert.Equal(4, results.RowCount);
                // Negative handles are group rows: -1 is the first group, expected to be Best
                // Match holding Paul, and -2 the Possible Matches group holding Pat.
                Assert.Equal(new object[] { "Best Match", "Paul", "Possible Matches", "Pat" },
                    new object[] { results.GetRowCellValue(-1, "BestMatchStr"), ((UserInfo)results.GetRow(0)).FirstName, results.GetRowCellValue(-2, "BestMatchStr"), ((UserInfo)results.GetRow(1)).FirstName });
                // The best match, Paul at row 0, is focused when the results open.
                Assert.Equal(0, results.FocusedRowHandle);
                wizard.Close();

                wizard = OpenAddPatient(last);
                results = Results(wizard);
                Assert.Equal(3, results.RowCount);
                // With no first name there is no best match, and no row is focused (a negative
                // handle).
                Assert.True(results.FocusedRowHandle < 0, "no patient focused");
                wizard.Close();
            });
        }

        [Fact]
        public void AddPatientsBackFromTheVisitPageKeepsThePickedPatientAndANewPatientLeavesNonePicked()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                AddPatientForm wizard = OpenAddPatient(AddPaulAndPat(), "Paul");
                GridView results = Results(wizard);
                // Row 1 is Pat, the possible match, since Paul takes row 0 as the best match.
                results.FocusedRowHandle = 1;
                Next(wizard);
                Assert.Equal("Pat", wizard.SelectedPatient.FirstName);
                Back(wizard);
                // Coming back from the visit page keeps the earlier pick focused.
                Assert.Equal(1, results.FocusedRowHandle);
                Next(wizard);
                Assert.IsType<AddPatientChangeStatusUC>(Page(wizard));
                Assert.Equal("Pat", wizard.SelectedPatient.FirstName);

                // A new patient, then back: no patient picked, and NEXT goes on to the new patient.
                Back(wizard);
                ((Button)Page(wizard).Controls.Find("btnNewPatient", true).First()).PerformClick();
                // Back from the new patient's page to the results must leave no row focused.
                Back(wizard);
                Assert.True(results.FocusedRowHandle < 0, "no patient picked");
                Next(wizard);
                // With nothing picked, NEXT takes the new-patient path instead of the visit page.
                Assert.IsNotType<AddPatientChangeStatusUC>(Page(wizard));
                wizard.Close();
            });
        }

        [Fact]
        public void AddPatientsStatusChoicesShowTheirColourBesideTheirCircleAndFinishStoresThePickedOne()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                AddPatientForm wizard = OpenAddPatient("Choice" + DateTime.Now.ToString("HHmmssfff"));
                ((Button)Page(wizard).Controls.Find("btnNewPatient", true).First()).PerformClick();
                Next(wizard);
                // Only visible choices are checked; hidden status buttons are skipped.
                List<AdvRadioButton> choices = Descendants<AdvRadioButton>(Page(wizard)).Where(c => c.Visible).ToList();
                foreach (AdvRadioButton choice in choices)
                {
                    // What a plain radio button draws (its circle and text) is not painted over in the colour.
                    using (RadioButton plain = new RadioButton { Text = choice.Text, Padding = choice.Padding, Size = choice.Size, Font = choice.Font, Checked = true })
                    using (Bitmap drawn = Drawn(choice), plainDrawn = Drawn(plain))
                    {
                        // The plain button's top-right pixel is taken as its background colour.
                        Color back = plainDrawn.GetPixel(plainDrawn.Width - 1, 0);
                        // Every pixel position of the coloured choice; both bitmaps are the same
                        // size because the plain button copies its size.
                        IEnumerable<Point> points = Enumerable.Range(0, drawn.Width).SelectMany(x => Enumerable.Range(0, drawn.Height).Select(y => new Point(x, y)));
                        // The choice must draw its extra colour somewhere.
                        Assert.Contains(points, p => drawn.GetPixel(p.X, p.Y).ToArgb() == choice.ExtraColor.ToArgb());
                        // Wherever the plain button draws anything other than background, the
                        // choice must not show its extra colour, so the colour sits beside the
                        // circle and text.
                        Assert.DoesNotContain(points, p => plainDrawn.GetPixel(p.X, p.Y) != back && drawn.GetPixel(p.X, p.Y).ToArgb() == choice.ExtraColor.ToArgb());
                    }
                }
                // Clicking Out, then In, then Out leaves exactly one choice checked each time,
                // ending on Out.
                foreach (string status in new[] { "Out", "In", "Out" })
                {
                    choices.Single(c => c.Text == status).PerformClick();
                    Assert.Equal(new[] { status }, choices.Where(c => c.Checked).Select(c => c.Text));
                }
                int patient = wizard.SelectedPatient.ContactSys;
                Next(wizard);
                Assert.True(ProgramShell.WaitFor(() => wizard.IsDisposed, 20));
                DABoard board = EIOBoardData.DABoard;
                // The patient's current status after finishing must be the board's Out status.
                Assert.Equal(board.OutStatusSys, UserInfo.UserInfoFactory(board.GetUserStatuses(new ArrayList<Item>())).Single(u => u.ContactSys == patient).StatusSys);
            });
        }

        [Fact]
        public void StatusHistoryReviewScrolledToTheEndShowsTheLastFieldColumnWhole()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                DABoard board = EIOBoardData.DABoard;
                string name = "Triage " + DateTime.Now.ToString("HHmmssfff");
                int triage = AddField("Status", name, SettingValueTypes.Text, false);
                // The review reads the fields after a cache refresh, so the test waits until the
                // cached column list holds the new one.
                board.RefreshCacheAsync();
                Assert.True(ProgramShell.WaitFor(() => DACustomColumns.CurrentObject.List.Any(c => c.CustomColumnSys == triage), 20));
                try
                {
                    // A fourteen-day range ending today, for the logged-in user's own history.
                    using (StatusHistoryReviewForm review = new StatusHistoryReviewForm { ContactSys = board.CurrentUser.ContactSys, StartDate = DateTime.Today.AddDays(-13), EndDate = DateTime.Today })
                    {
                        review.Show();
                        FpSpread spread = (FpSpread)review.Controls.Find("fpsStatusHistory", true).First();
                        // Waits for rows and for a column headed with the new field's name.
                        Assert.True(ProgramShell.WaitFor(() => spread.RowCount > 0 && spread.Columns.Cast<DataGridViewColumn>().Any(c => Equals(c.HeaderText, name)), 20));
                        // The columns reach past the sheet by less than the first column's width, as in the
                        // fixed-size window with two fields (whatever other fields the organisation has).
                        spread.Width = spread.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Sum(c => c.Width) - 40;
                        spread.Refresh();
                        // The horizontal scroll bar is private to DataGridView and is read by
                        // reflection.
                        ScrollBar bar = (ScrollBar)typeof(DataGridView).GetProperty("HorizontalScrollBar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(spread);
                        // Maximum - LargeChange + 1 is the furthest a scroll bar's value can reach
                        // by the user; with a maximum of 500 and a large change of 100, that is
                        // 401.
                        bar.Value = bar.Maximum - bar.LargeChange + 1;
                        // Setting Value alone does not raise Scroll, so OnScroll is invoked to
                        // make the sheet react as to the user's scroll.
                        typeof(ScrollBar).GetMethod("OnScroll", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bar, new object[] { new ScrollEventArgs(ScrollEventType.SmallIncrement, bar.Value) });
                        spread.Refresh();
                        Rectangle last = spread.GetColumnDisplayRectangle(spread.ColumnCount - 1, false);
                        // The last column's displayed rectangle must lie wholly inside the sheet's
                        // client width.
                        Assert.True(last.Left >= 0 && last.Right <= spread.ClientSize.Width, "the last column is at " + last + " in a sheet " + spread.ClientSize.Width + " wide");
                    }
                }
                finally
                {
                    board.DeleteCustomColumns(triage);
                }
            });
        }

        [Fact]
        public void StatusHistoryRowsMoreTakesTheStatusFieldsKeepsTheDialogOnARequiredOneEmptyAndTheReviewShowsTheDropDownByItsOptionName()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                DABoard board = EIOBoardData.DABoard;
                string stamp = DateTime.Now.ToString("HHmmssfff");
                int reason = AddField("Status", "Visit reason " + stamp, SettingValueTypes.Text, false);
                int room = AddField("Status", "Room " + stamp, SettingValueTypes.DropdownList, false, "A", "B");
                int triage = AddField("Status", "Triage " + stamp, SettingValueTypes.Text, true);
                board.RefreshCacheAsync();
                // Both the required field and the drop-down's options must be cached before the
                // review builds its columns and the dialog its editors.
                Assert.True(ProgramShell.WaitFor(() => DACustomColumns.CurrentObject.List.Any(c => c.CustomColumnSys == triage) && DACustomColumnOptions.CurrentObject.List.Any(o => o.CustomColumnSys == room), 20));
                // A history row for the logged-in user, Out, half an hour ago, so it falls in the
                // review's date range; its key is read from the first table's first row.
                int history = Convert.ToInt32(board.UpdateStatusHistory(new ArrayList<Item> { new Item("StatusHistorySys", -1), new Item("ContactSys", board.CurrentUser.ContactSys),
                    new Item("StatusSys", DAStatus.CurrentObject.List.First(s => s.Status == "Out").StatusSys), new Item("ActionDate", DateTime.Now.AddMinutes(-30)),
                    new Item("UserSys", board.CurrentUser.UserSys) }).Tables[0].Rows[0]["StatusHistorySys"]);

                try
                {
                    using (StatusHistoryReviewForm review = new StatusHistoryReviewForm { ContactSys = board.CurrentUser.ContactSys, StartDate = DateTime.Today.AddDays(-13), EndDate = DateTime.Today })
                    {
                        review.Show();
                        SheetView sheet = ((FpSpread)review.Controls.Find("fpsStatusHistory", true).First()).Sheets[0];
                        // The history row is found by its Tag holding the history key, or -1 if
                        // absent; it is recomputed on each call because the sheet may reload its
                        // rows.
                        Func<int> row = () => Enumerable.Range(0, sheet.RowCount).Where(r => Convert.ToString(sheet.Rows[r].Tag) == history.ToString()).DefaultIfEmpty(-1).First();
                        Assert.True(ProgramShell.WaitFor(() => row() >= 0, 20));
                        // The single column whose header is the drop-down field's name, checked at
                        // the end for the option's name.
                        int roomColumn = Enumerable.Range(0, sheet.ColumnCount).Single(c => Equals(sheet.ColumnHeader.Cells[0, c].Value, "Room " + stamp));
                        // Makes the new history row the active one before Edit is clicked.
                        sheet.SetActiveCell(row(), 0, true);
                        Exception failure = null;
                        // DialogResult.None is expected from this first pass because the refused
                        // update keeps the dialog open with no result.
                        review.BeginInvoke(new MethodInvoker(() => InDialog<StatusHistoryEditForm>(ref failure, dialog =>
                        {
                            CustomColumnsUC fields = (CustomColumnsUC)dialog.Controls.Find("customColumnsUC", true).First();
                            Assert.True(ProgramShell.WaitFor(() => Node(fields, room) != null && Node(fields, reason) != null, 20));
                            Node(fields, reason).SetValue(ValueColumn(fields), "Follow-up");
                            Node(fields, room).SetValue(ValueColumn(fields), Option(room, "A"));
                            // The required field empty: refused, and the dialog kept, once its loop has turned, with what was typed.
                            ((Button)dialog.Controls.Find("btnUpdate", true).First()).PerformClick();
                            Assert.True(ProgramShell.IsMessageShown("Triage " + stamp));
                            // Queued from inside the dialog's loop, so it runs when that loop next
                            // turns, on the same kept dialog; fields still refers to its field
                            // list.
                            review.BeginInvoke(new MethodInvoker(() => InDialog<StatusHistoryEditForm>(ref failure, kept =>
                            {
                                Assert.Equal("Follow-up", Node(fields, reason).GetValue(ValueColumn(fields)));
                                Node(fields, triage).SetValue(ValueColumn(fields), "3");
                                ((Button)kept.Controls.Find("btnUpdate", true).First()).PerformClick();
                            })));
                        }, DialogResult.None)));
                        ((Button)review.Controls.Find("btnEdit", true).First()).PerformClick();
                        Assert.Null(failure);

                        List<BDStatusHistoryColumnValues> stored = DataAccessBase<BDStatusHistoryColumnValues>.StaticListFromDataSet(board.SearchStatusHistoryColumnValues(null, history, null, null, null, null, null));
                        // The text field and the now-filled required field are stored against this
                        // history row.
                        Assert.Equal(new[] { "Follow-up", "3" }, new[] { reason, triage }.Select(c => stored.Single(v => v.CustomColumnSys == c).ColumnValue));
                        // The drop-down's stored option key must be shown in its column as the
                        // option's name.
                        Assert.True(ProgramShell.WaitFor(() => row() >= 0 && sheet.Cells[row(), roomColumn].Text == "A", 20));
                    }
                }
                finally
                {
                    EIOBoardData.DABoard.DeleteCustomColumns(triage);
                }
            });
        }

        /// <summary>
        /// A field added under the organisation's system category as the Custom Columns page adds
        /// it, with its options; its key.
        /// </summary>
        private static int AddField(string category, string name, SettingValueTypes type, bool required, params string[] options)
        {
            // Fields belong to the logged-in user's organisation.
            int organization = EIOBoardData.DABoard.CurrentUser.OrganizationSys;
            // Table 0 of the combined result holds the column categories; exactly one must carry
            // the given system name.
            int categorySys = DataAccessBase<BDColumnCategories>.StaticListFromDataSet(EIOBoardData.DABoard.GetAllAtOnceColumnCategories_CustomColumns_ColumnOptions(organization)[0])
                .Single(c => c.SystemName == category).ColumnCategorySys;
            // A null key adds a new field; the key the call returns is read from the first row of
            // its first table.
            int sys = Convert.ToInt32(EIOBoardData.DABoard.InsertUpdateCustomColumns(null, name, "", true, (int)type, categorySys, null, required,
                organization, false, null, null, true, null, null, "", false, false, false, false, false, false, 50, null).Tables[0].Rows[0]["CustomColumnSys"]);
            // Options are stored one call each, in the order given.
            foreach (string option in options)
                EIOBoardData.DABoard.InsertUpdateCustomColumnOptions(null, sys, option, 1, true);
            return sys;
        }

        private static int Option(int customColumnSys, string name)
        {
            // Table 2 of the same combined result holds the options; exactly one must match both
            // the field and the name.
            return DataAccessBase<BDCustomColumnOptions>.StaticListFromDataSet(EIOBoardData.DABoard.GetAllAtOnceColumnCategories_CustomColumns_ColumnOptions(EIOBoardData.DABoard.CurrentUser.OrganizationSys)[2])
                .Single(o => o.CustomColumnSys == customColumnSys && o.OptionName == name).CustomColumnOptionSys;
        }

        private static AddPatientForm OpenAddPatient(string lastName, string firstName = "")
        {
            EIOBoardData.OpenAddPatient();
            // Single fails if a wizard from an earlier step is still open, so tests close each
            // wizard before opening another.
            AddPatientForm wizard = Application.OpenForms.OfType<AddPatientForm>().Single();
            // Waits until one page is visible before typing names into it.
            Assert.True(ProgramShell.WaitFor(() => Page(wizard) != null, 20));
            Page(wizard).Controls.Find("tbLastName", true).First().Text = lastName;
            Page(wizard).Controls.Find("tbFirstName", true).First().Text = firstName;
            // NEXT from the name page leads to the search results.
            Next(wizard);
            return wizard;
        }

        /// <summary>
        /// Patients Paul (the last name returned) and Pat (that name and "on"), stored as the wizard
        /// stores them; the last name.
        /// </summary>
        private static string AddPaulAndPat()
        {
            DABoard board = EIOBoardData.DABoard;
            // The same stamp keeps each run's patients apart from those of earlier runs.
            string last = "Quill" + DateTime.Now.ToString("HHmmssfff");
            // Pat's last name is Paul's with "on" added, so a search by Paul's last name finds
            // both.
            foreach (string[] name in new[] { new[] { "Paul", last }, new[] { "Pat", last + "on" } })
                board.InsertUpdateUser(new ArrayList<Item> { new Item("ContactSys", null), new Item("OrganizationSys", board.CurrentUser.OrganizationSys), new Item("FirstName", name[0]),
                    new Item("LastName", name[1]), new Item("UserTypeSys", (int)UserTypes.Patient), new Item("IsContact", true), new Item("UpdatedByUserSys", board.CurrentUser.UserSys) });
            // Reloads the cached users so the wizard's search sees the two new patients.
            DAUser.CurrentObject.Reload(board);
            return last;
        }

        private static GridView Results(AddPatientForm wizard)
        {
            // The grid view is a private field of the results page, so the visible page must be
            // the results page.
            return (GridView)typeof(AddPatientSearchResultUC).GetField("gridViewUsers", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Page(wizard));
        }

        private static void Back(AddPatientForm wizard)
        {
            ((Button)Page(wizard).Controls.Find("btnBack", true).First()).PerformClick();
        }

        private static Bitmap Drawn(Control control)
        {
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
            return bitmap;
        }

        private static AddPatientBaseUC Page(AddPatientForm wizard)
        {
            // Null while no page is visible; SingleOrDefault throws if two pages are visible at
            // once.
            return Descendants<AddPatientBaseUC>(wizard).SingleOrDefault(p => p.Visible);
        }

        private static void Next(AddPatientForm wizard)
        {
            ((Button)Page(wizard).Controls.Find("btnNext", true).First()).PerformClick();
        }

        /// <summary>
        /// Runs the work in the modal dialog once it is open (its loop ends when the work returns with
        /// the dialog's result set), keeping what it throws and closing the dialog then.
        /// </summary>
        private static void InDialog<T>(ref Exception failure, Action<T> work, DialogResult result = DialogResult.OK) where T : Form
        {
            // Kept outside the try so the catch can close whatever dialog was found.
            T dialog = null;
            try
            {
                // The dialog may not be open yet when the queued work first runs, so the test
                // waits for it.
                Assert.True(ProgramShell.WaitFor(() => Application.OpenForms.OfType<T>().Any(), 20));
                dialog = Application.OpenForms.OfType<T>().Single();
                work(dialog);
                // Checks that the work left the dialog with the expected result, so a dialog that
                // stays open fails unless None was expected.
                Assert.Equal(result, dialog.DialogResult);
            }
            catch (Exception ex)
            {
                // Closing the dialog ends its modal loop, so the blocked click returns and the
                // caller can check failure.
                failure = ex;
                dialog?.Close();
            }
        }

        private static TreeListColumn ValueColumn(CustomColumnsUC fields)
        {
            // The value column is a private field, read by reflection.
            return (TreeListColumn)typeof(CustomColumnsUC).GetField("treeListColumnValue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fields);
        }

        private static TreeListNode Node(CustomColumnsUC fields, int customColumnSys)
        {
            TreeList tree = (TreeList)fields.Controls.Find("treeListColumns", true).First();
            // Null until a node for the field exists, which lets callers wait on it.
            return Nodes(tree.Nodes).FirstOrDefault(n => (n.Tag as BDCustomColumns)?.CustomColumnSys == customColumnSys);
        }

        private static IEnumerable<TreeListNode> Nodes(IEnumerable<TreeListNode> nodes)
        {
            // Flattens the tree depth first, each node before its children.
            return nodes.SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        /// <summary>The editor the field's value cell takes.</summary>
        private static RepositoryItem Editor(CustomColumnsUC fields, int customColumnSys)
        {
            // The overload taking one TreeListNode is picked explicitly by its parameter types.
            return (RepositoryItem)typeof(CustomColumnsUC).GetMethod("GetNodeRepositoryItem", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(TreeListNode) }, null)
                .Invoke(fields, new object[] { Node(fields, customColumnSys) });
        }

        /// <summary>The text the field's value cell is drawn with.</summary>
        private static string Drawn(CustomColumnsUC fields, int customColumnSys)
        {
            TreeList tree = (TreeList)fields.Controls.Find("treeListColumns", true).First();
            string text = null;
            // Records the text painted in the field's value cell, leaving text null if that cell
            // is not painted.
            CustomDrawNodeCellEventHandler draw = (sender, e) =>
            {
                if (e.Node == Node(fields, customColumnSys) && e.Column == ValueColumn(fields))
                    text = e.CellText;
            };
            tree.CustomDrawNodeCell += draw;
            // Refresh repaints at once, so the handler has run before it is removed.
            tree.Refresh();
            tree.CustomDrawNodeCell -= draw;
            return text;
        }

        private static IEnumerable<T> Descendants<T>(Control parent)
        {
            // Searches every level of child controls, each control before its own children, then
            // keeps those of type T.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants<Control>(c))).OfType<T>();
        }
    }
}
