/*
 * Drives the program's administration, contact-details and notes windows in process: each test
 * runs inside ProgramShell.Run, logs in, opens real forms, finds their controls by name and
 * reaches some private fields and handlers by reflection. Changes are made through the forms and
 * then read back from the grids or, through BoardUser, from EIOBoardData.DABoard itself. Save
 * fills the open MyInfoForm editor's CustomColumnsUC and waits for the editor to close. Row and
 * Field read a user's bound DataRow out of the users grid. Most waits poll with
 * ProgramShell.WaitFor and a limit of 20.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CydeDor;
using CydeDor.ContactDetails;
using CydeDor.UserControls.Administration;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using HelperLibrary;
using GlobalLibrary;
using Xunit;

namespace CydeDor.Tests
{
    /// <summary>
    /// The administration window's Users page in the program joined as Program.Main joins it: New
    /// opens the user editor, whose Save adds the user to the page's list, and Edit keeps what the
    /// editor does not change.
    /// </summary>
    public class UsersPageTests
    {
        [Fact]
        public void NewUserSavedInTheEditorIsListedAndEditingKeepsTheOtherFields()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                // The time of day down to milliseconds makes the name new on each run; for
                // example, 14:03:07.215 gives "tess140307215".
                string userName = "tess" + DateTime.Now.ToString("HHmmssfff");
                // The using block disposes the administration form even when an assertion inside
                // it throws.
                using (AdministrationForm admin = new AdministrationForm())
                {
                    admin.Show();
                    // Find returns null for an unknown name, so a renamed control makes the next
                    // member access throw rather than the assertion fail.
                    TabControl tabs = (TabControl)Find(admin, "tcAdmin");
                    tabs.SelectedTab = tabs.TabPages["tpUsers"];
                    DataGridView users = (DataGridView)Find(admin, "dgvUsers");

                    ((Button)Find(admin, "btnNew")).PerformClick();
                    // Save waits until the editor's Save button is enabled, so the fields are only
                    // filled after they have loaded.
                    Save(fields =>
                    {
                        fields.SetNodeValue(CustomColumnMappedColumn.FirstName, "Tess");
                        fields.SetNodeValue(CustomColumnMappedColumn.UserName, userName);
                        fields.SetNodeValue(CustomColumnMappedColumn.Password, "Tess1234");
                        // The confirmation matches the password, so the editor has no mismatch to
                        // reject.
                        fields.SetNodeValue(CustomColumnMappedColumn.ConfirmPassword, "Tess1234");
                        fields.SetNodeValue(CustomColumnMappedColumn.Email, "tess@example.com");
                    });
                    // The users list is refreshed after the editor closes, so the new row is
                    // polled for rather than expected at once.
                    Assert.True(ProgramShell.WaitFor(() => Row(users, userName) != null, 20));

                    // Making the row's first cell current selects the user that Edit then opens.
                    users.CurrentCell = users.Rows[Row(users, userName).Index].Cells[0];
                    ((Button)Find(admin, "btnEdit")).PerformClick();
                    // Only Ext is changed; the next assertions check that the e-mail and user type
                    // set on creation survive this second save.
                    Save(fields => fields.SetNodeValue(CustomColumnMappedColumn.Ext, "345"));
                    Assert.True(ProgramShell.WaitFor(() => Convert.ToString(Field(users, userName, "Ext")) == "345", 20));
                    Assert.Equal("tess@example.com", Field(users, userName, "EmailAddress"));
                    Assert.Equal((int)UserTypes.User, Convert.ToInt32(Field(users, userName, "UserTypeSys")));
                }
            });
        }

        /// <summary>
        /// The board's record of the administrator (as the row menu's Administer user loads it)
        /// opens in the editor with the carriers listed and a Pager row; a changed phone, carrier
        /// and pager are saved without a new password.
        /// </summary>
        [Fact]
        public void BoardUserEditedWithoutANewPasswordKeepsCarrierAndPager()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                // OpenAdministerUser is given the record freshly read from the data layer, as the
                // row menu's Administer user would load it.
                EIOBoardData.OpenAdministerUser(BoardUser());
                Save(fields =>
                {
                    // The carrier list is a private field; if the name does not match, GetField
                    // returns null and GetValue throws.
                    RepositoryItemImageComboBox carriers = (RepositoryItemImageComboBox)typeof(CustomColumnsUC).GetField("repositoryItemImageComboBoxMobileCarriers",
                        BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fields);
                    // Item.Value is an object, so Equals compares it with a boxed 2 rather than by
                    // reference.
                    Assert.Contains(carriers.Items, item => Equals(item.Value, 2));
                    fields.SetNodeValue(CustomColumnMappedColumn.Phone, "5550000");
                    fields.SetNodeValue(CustomColumnMappedColumn.MobileCarrierSys, 2);
                    fields.SetNodeValue(CustomColumnMappedColumn.Pager, "5554321");
                });
                // Reading the record again from the data layer shows what Save stored, not what
                // the form still holds.
                UserInfo saved = BoardUser();
                Assert.Equal("5550000", saved.Phone);
                Assert.Equal(2, saved.MobileCarrierSys);
                Assert.Equal("5554321", saved.Pager);
            });
        }

        /// <summary>
        /// Contact details (the row menu's) show the person's values in their fields, each whole.
        /// </summary>
        [Fact]
        public void ContactDetailsShowThePersonsValues()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                // The form may appear after ShowForm returns, so the test waits for it in
                // Application.OpenForms.
                ContactDetailsForm.ShowForm(EIOBoardData.DABoard.CurrentUser.UserSys);
                Assert.True(ProgramShell.WaitFor(() => Application.OpenForms.OfType<ContactDetailsForm>().Any(), 20));
                using (ContactDetailsForm details = Application.OpenForms.OfType<ContactDetailsForm>().First())
                {
                    CustomColumnsUC fields = (CustomColumnsUC)Find(details, "customColumnsUC");
                    // The fields fill after the form is shown; the first name "Sam" reaching the
                    // field marks the end of loading.
                    Assert.True(ProgramShell.WaitFor(() => Equals(fields.GetNodeValue(CustomColumnMappedColumn.FirstName), "Sam"), 20));
                    Assert.Equal("sam@example.com", fields.GetNodeValue(CustomColumnMappedColumn.Email));
                    TreeList tree = (TreeList)Find(fields, "treeListColumns");
                    int drawn = 0, named = 0;
                    // The handler records the drawn width of the e-mail cell and of the "Mobile
                    // Carrier" name cell; a cell that is never drawn leaves its width at 0 and
                    // fails the check.
                    tree.CustomDrawNodeCell += (sender, e) => { if (e.CellText == "sam@example.com") drawn = e.Bounds.Width; if (e.CellText == "Mobile Carrier") named = e.Bounds.Width; };
                    // Refresh repaints the tree at once, so the draw handler runs before the
                    // widths are compared.
                    tree.Refresh();
                    Assert.True(drawn >= TextRenderer.MeasureText("sam@example.com", tree.Font).Width, "the e-mail's cell is " + drawn + " px wide");
                    Assert.True(named >= TextRenderer.MeasureText("Mobile Carrier", tree.Font).Width, "the field name's cell is " + named + " px wide");
                }
            });
        }

        /// <summary>
        /// Contact details ▸ Future Statuses ▸ Edit opens the status form on the chosen future status
        /// (the list comes by start date: here the one entered first starts later), twice in a row;
        /// that one, without a return, is saved so each time. Without edit rights no editor opens.
        /// </summary>
        [Fact]
        public void FutureStatusIsEditedFromContactDetails()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                UserInfo me = BoardUser();
                // Rows[1] is the second status the organisation offers, so at least two must be
                // available.
                int status = Convert.ToInt32(EIOBoardData.DABoard.AdminGetAvailableStatuses(me.OrganizationSys).Tables[0].Rows[1]["StatusSys"]);
                // The 3-day status is added first and has no return date or time; the 2-day one
                // returns an hour after its noon start. Listed by start date, the first one added
                // therefore comes second.
                int[] added = new[] { 3, 2 }.Select(days =>
                {
                    DateTime start = DateTime.Today.AddDays(days).AddHours(12);
                    return Convert.ToInt32(EIOBoardData.DABoard.SetFutureStatus(new ArrayList<Item> {
                        new Item("ContactSys", me.ContactSys), new Item("UserSys", me.UserSys), new Item("StatusSys", status),
                        new Item("StartDate", start), new Item("ReturningDate", days == 3 ? null : (DateTime?)start.Date), new Item("ReturningTime", days == 3 ? null : new EBTime(start.AddHours(1))),
                        new Item("Comment", "Dentist"), new Item("CompanyCalendar", false), new Item("HasHigherPrecedence", false) }).Tables[0].Rows[0]["FutureStatusSys"]);
                }).ToArray();
                // added[0] is the status without a return, the one every edit targets.
                int first = added[0];
                ContactDetailsForm.ShowForm(me.UserSys);
                Assert.True(ProgramShell.WaitFor(() => Application.OpenForms.OfType<ContactDetailsForm>().Any(), 20));
                using (ContactDetailsForm details = Application.OpenForms.OfType<ContactDetailsForm>().First())
                {
                    Control futures = Find(details, "futureStatusesUC");
                    ((TabControl)futures.Parent.Parent).SelectedTab = (TabPage)futures.Parent;
                    DataGridView grid = (DataGridView)Find(futures, "dataGridViewFutureStatuses");
                    // The grid lists the statuses in the order of the loaded table, which may also hold
                    // other tests' statuses of the same user: the row of the later one added is chosen.
                    FieldInfo loaded = typeof(FutureStatusesUC).GetField("dtFutureStatuses", BindingFlags.NonPublic | BindingFlags.Instance);
                    // The row index comes from the private loaded table; a table not yet loaded or
                    // lacking the status gives -1.
                    Func<int> rowOfFirst = () => ((DataTable)loaded.GetValue(futures))?.Rows.Cast<DataRow>().ToList().FindIndex(r => Convert.ToString(r["FutureStatusSys"]) == first.ToString()) ?? -1;
                    // The grid follows the table's order, so the row is usable once the grid has
                    // at least that many rows.
                    Func<bool> listed = () => rowOfFirst() >= 0 && grid.Rows.Count > rowOfFirst();
                    List<StatusForm> shown = new List<StatusForm>();
                    // A Windows Forms timer ticks on the UI thread during the status form's modal
                    // loop, so it can answer the form that Edit opens.
                    using (Timer timer = new Timer { Interval = 100 })
                    {
                        timer.Tick += (sender, e) =>
                        {
                            StatusForm form = EIOBoardData.statusForm;
                            // The shown list makes each status form be answered once, however many
                            // ticks see it open.
                            if (form != null && form.Visible && !shown.Contains(form))
                            {
                                shown.Add(form);
                                ((Button)Find(form, "btnOK")).PerformClick();
                                // If OK does not close the form with OK, closing it ends the modal
                                // loop; the DialogResult assertion then fails instead of the test
                                // hanging.
                                if (form.DialogResult != DialogResult.OK)
                                    form.Close();
                            }
                        };
                        timer.Start();
                        // Each pass waits for the list again, since saving a status reloads the
                        // grid.
                        for (int edit = 0; edit < 2; edit++)
                        {
                            Assert.True(ProgramShell.WaitFor(listed, 20));
                            grid.ClearSelection();
                            grid.Rows[rowOfFirst()].Selected = true;
                            ((Button)Find(futures, "buttonEdit")).PerformClick();
                        }
                        // Loaded without edit rights, as the details of someone the user may not edit
                        // are: Edit is disabled, and a double-click on the row opens no editor either.
                        ((FutureStatusesUC)futures).LoadFutureStatuses(me, false);
                        // A disabled Add button shows the load without edit rights has been
                        // applied.
                        Assert.True(ProgramShell.WaitFor(() => listed() && !((Button)Find(futures, "buttonAdd")).Enabled, 20));
                        grid.ClearSelection();
                        grid.Rows[rowOfFirst()].Selected = true;
                        // The private double-click handler is invoked directly; with no edit
                        // rights it must open no status form, so shown stays at two.
                        typeof(FutureStatusesUC).GetMethod("dataGridViewFutureStatuses_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(futures, new object[] { grid, new DataGridViewCellEventArgs(1, rowOfFirst()) });
                    }
                    Assert.Equal(2, shown.Count);
                    Assert.All(shown, form => Assert.Equal(first, form.FutureStatusSys));
                    Assert.All(shown, form => Assert.Equal(DialogResult.OK, form.DialogResult));
                    Assert.True(ProgramShell.WaitFor(listed, 20));
                    // DBNull in DateReturning confirms both saves kept the status without a
                    // return.
                    Assert.Equal(DBNull.Value, ((DataTable)loaded.GetValue(futures)).Rows[rowOfFirst()]["DateReturning"]);
                }
                // Both added statuses are removed so later runs do not see them in the list.
                foreach (int sys in added)
                    EIOBoardData.DABoard.RemoveFutureStatus(new ArrayList<Item> { new Item("UserSys", me.UserSys), new Item("FutureStatusSys", sys) });
            });
        }

        /// <summary>
        /// Contact details ▸ Future Statuses ▸ Print: the columns that do not fit the page's width (the
        /// Comment column) print on a further page, the comments wrapped within their column.
        /// </summary>
        [Fact]
        public void FutureStatusesPrintCarriesTheColumnsPastThePagesEdgeOnAFurtherPage()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                UserInfo me = BoardUser();
                int status = Convert.ToInt32(EIOBoardData.DABoard.AdminGetAvailableStatuses(me.OrganizationSys).Tables[0].Rows[1]["StatusSys"]);
                // The long comment widens the Comment column past the page's width; the time
                // suffix keeps it distinct from earlier runs.
                string comment = "Quarterly budget review with the finance team in the large meeting room on the third floor " + DateTime.Now.ToString("HHmmssfff");
                DateTime start = DateTime.Today.AddDays(1).AddHours(9);
                int added = Convert.ToInt32(EIOBoardData.DABoard.SetFutureStatus(new ArrayList<Item> {
                    new Item("ContactSys", me.ContactSys), new Item("UserSys", me.UserSys), new Item("StatusSys", status),
                    new Item("StartDate", start), new Item("ReturningDate", start.Date), new Item("ReturningTime", new EBTime(start.AddHours(3))),
                    new Item("Comment", comment), new Item("CompanyCalendar", false), new Item("HasHigherPrecedence", false) }).Tables[0].Rows[0]["FutureStatusSys"]);
                List<Bitmap> pages = new List<Bitmap>();
                ContactDetailsForm.ShowForm(me.UserSys);
                Assert.True(ProgramShell.WaitFor(() => Application.OpenForms.OfType<ContactDetailsForm>().Any(), 20));
                using (ContactDetailsForm details = Application.OpenForms.OfType<ContactDetailsForm>().First())
                {
                    Control futures = Find(details, "futureStatusesUC");
                    ((TabControl)futures.Parent.Parent).SelectedTab = (TabPage)futures.Parent;
                    AdvDataGridView grid = (AdvDataGridView)Find(futures, "dataGridViewFutureStatuses");
                    // Printing starts only once the new status's comment is in the grid.
                    Assert.True(ProgramShell.WaitFor(() => grid.Rows.Cast<DataGridViewRow>().Any(r => Equals(r.Cells["ColumnComment"].Value, comment)), 20));
                    // PagesOnBitmaps renders each printed page onto a bitmap instead of sending it
                    // to a printer.
                    grid.PrintDocument.PrintController = new PagesOnBitmaps(pages);
                    // The print dialog that Print opens first is answered with OK.
                    using (Timer ok = new Timer { Interval = 100 })
                    {
                        ok.Tick += (sender, e) =>
                        {
                            // The Print dialog's OK button may be nested, so AllControls searches
                            // every level of each form titled "Print".
                            Button button = Application.OpenForms.Cast<Form>().Where(f => f.Text == "Print").SelectMany(AllControls).OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                            if (button == null)
                                return;
                            // The timer is stopped before the click, so OK is pressed only once.
                            ok.Stop();
                            button.PerformClick();
                        };
                        ok.Start();
                        ((Button)Find(futures, "buttonPrint")).PerformClick();
                    }
                }
                // The status is removed before the page assertions, so a failed page check still
                // leaves no test status behind.
                EIOBoardData.DABoard.RemoveFutureStatus(new ArrayList<Item> { new Item("UserSys", me.UserSys), new Item("FutureStatusSys", added) });

                // The columns that fit the page, then the Comment column with the comments on a second page.
                Assert.Equal(2, pages.Count);
                // A pixel with brightness below 0.4 on the second page shows something was drawn
                // there, the Comment column's text.
                Assert.Contains(Enumerable.Range(0, pages[1].Height), y => Enumerable.Range(0, pages[1].Width).Any(x => pages[1].GetPixel(x, y).GetBrightness() < 0.4f));
            });
        }

        /// <summary>
        /// Another's reply to one's note is listed, unread, in one's Read Notes, where opening it shows
        /// the reply.
        /// </summary>
        [Fact]
        public void ReplyToMyNoteIsListedInMyReadNotes()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                UserInfo me = BoardUser();
                // A second user of the same organisation is created to reply to the note; its
                // ContactSys is the reply's sender.
                int other = Convert.ToInt32(EIOBoardData.DABoard.AdminInsertUpdateUser(new ArrayList<Item> {
                    new Item("OrganizationSys", me.OrganizationSys), new Item("UserTypeSys", 1), new Item("FirstName", "Rhea"),
                    new Item("UserName", "rhea" + DateTime.Now.ToString("HHmmssfff")), new Item("Password", "Rhea1234") }).Tables[0].Rows[0]["ContactSys"]);
                // post adds a public note entered by the given contact, under an optional parent
                // note, and returns the new NoteSys.
                Func<string, int, int?, int> post = (text, from, parent) => Convert.ToInt32(EIOBoardData.DABoard.AddContactNote(new ArrayList<Item> {
                    new Item("NoteText", text), new Item("OrganizationSys", me.OrganizationSys), new Item("UserSys", me.UserSys),
                    new Item("EnteredByContactSys", from), new Item("PrivateNote", 0), new Item("ParentNoteSys", parent) }).Tables[0].Rows[0]["NoteSys"]);
                // The inner call runs first: the user's own note, whose NoteSys then becomes the
                // parent of the other user's reply.
                post("Count me in", other, post("Lunch at noon?", me.ContactSys, null));
                Notes.ReadNotesForm.ShowForm();
                // Single throws unless exactly one Read Notes window is open.
                using (Form form = Application.OpenForms.OfType<Notes.ReadNotesForm>().Single())
                {
                    ReadNotesUC notes = form.Controls.OfType<ReadNotesUC>().Single();
                    ListView list = (ListView)typeof(ReadNotesUC).GetField("lvNotes", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(notes);
                    // SubItems[2] holds the note text; Single fails when the reply is missing or
                    // listed twice.
                    ListViewItem reply = list.Items.Cast<ListViewItem>().Single(item => item.SubItems[2].Text == "Count me in");
                    // A bold item marks the reply as unread.
                    Assert.True(reply.Font.Bold);
                    reply.Selected = true;
                    // Selecting the item fills the private note text box with the note it holds.
                    Assert.Contains("Count me in", ((TextBox)typeof(ReadNotesUC).GetField("txtNote", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(notes)).Text);
                }
            });
        }

        /// <summary>
        /// Builds a request from the signed-in user's ContactSys and UserSys and returns the first
        /// UserInfo the data layer gives for it.
        /// </summary>
        private static UserInfo BoardUser()
        {
            ArrayList<Item> items = new ArrayList<Item>();
            items.Add(new Item("ContactSys", EIOBoardData.DABoard.CurrentUser.ContactSys));
            items.Add(new Item("UserSys", EIOBoardData.DABoard.CurrentUser.UserSys));
            return UserInfo.UserInfoFactory(EIOBoardData.DABoard.GetContactInformation(items))[0];
        }

        /// <summary>
        /// Fills the open user editor's fields once they are loaded and saves.
        /// </summary>
        private static void Save(Action<CustomColumnsUC> fill)
        {
            // Single throws unless exactly one user editor is open.
            MyInfoForm editor = Application.OpenForms.OfType<MyInfoForm>().Single();
            Button save = (Button)Find(editor, "btnSave");
            Assert.True(ProgramShell.WaitFor(() => save.Enabled, 20));
            fill((CustomColumnsUC)Find(editor, "customColumnsUC"));
            save.PerformClick();
            // The editor is disposed when Save succeeds and it closes; a rejected save leaves it
            // open and the wait fails.
            Assert.True(ProgramShell.WaitFor(() => editor.IsDisposed, 20));
        }

        /// <summary>
        /// Returns null when no row has the user name, which lets WaitFor poll until the row
        /// appears.
        /// </summary>
        private static DataGridViewRow Row(DataGridView users, string userName)
        {
            return users.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(Field(r, "UserName")) == userName);
        }

        /// <summary>
        /// Throws when the user has no row, since the null row has no bound item.
        /// </summary>
        private static object Field(DataGridView users, string userName, string column)
        {
            return Field(Row(users, userName), column);
        }

        private static object Field(DataGridViewRow row, string column)
        {
            // The grid is bound to a data view, so each row's DataBoundItem is a DataRowView;
            // column names are the table's, not the grid's.
            return ((DataRowView)row.DataBoundItem).Row[column];
        }

        /// <summary>
        /// Depth first: each control is followed by all of its descendants.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
        }

        private static Control Find(Control parent, string name)
        {
            // Controls.Find with true searches every descendant by Name; FirstOrDefault gives null
            // when none matches.
            return parent.Controls.Find(name, true).FirstOrDefault();
        }
    }
}
