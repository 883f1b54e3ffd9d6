/*
 * Drives the payroll parts of the program end to end: payroll types, timecard templates and their
 * export columns, timecards built from status history, and the wizard and detail windows that show
 * and export them. Each test logs in inside ProgramShell.Run. It then builds its data through the
 * DABoard calls wrapped by PayrollType, Template and TimeCard, or through the administration
 * pages. Every name carries a time stamp, so repeated runs never meet each other's rows. Windows
 * are found by control name through Find. Where a step has no public entry point, the test sets
 * private fields and calls private methods by reflection.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CydeDor;
using CydeDor.BasicData;
using FarPoint.Win.Spread;
using HelperLibrary;
using Xunit;

namespace CydeDor.Tests
{
    /// <summary>
    /// The administration window opened on the pages the Create Timecards wizard asks for: a
    /// payroll type saved on the Payroll Types page and a template of it saved on the Export
    /// Templates page are then offered by the wizard's payroll options.
    /// </summary>
    public class PayrollPagesTests
    {
        [Fact]
        public void PayrollTypeAndTemplateSavedOnTheirPagesAreOfferedByTheWizard()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                // The format is hours, minutes, seconds and milliseconds, so 14:03:07.123 gives
                // "140307123". Names made with it are new on each run of the same day, and lookups
                // by exact name hit only this run's rows.
                string stamp = DateTime.Now.ToString("HHmmssfff");
                using (AdministrationForm admin = new AdministrationForm())
                {
                    // Export Templates is shown once before the payroll type is saved, and offers it when shown again.
                    admin.ShowTab(AdminTabTypes.ExportTemplates);
                    admin.Show();
                    admin.ShowTab(AdminTabTypes.PayrollTypes);
                    // Page both returns the tab and asserts that ShowTab selected it, so a ShowTab
                    // that lands elsewhere fails here rather than at a missing control.
                    Control page = Page(admin, "tpPayrollTypes");
                    // The payroll type is saved with only the page's first status checked; the
                    // status list must hold at least one item.
                    Find(page, "txtName").Text = "Regular " + stamp;
                    ((CheckedListBox)Find(page, "clbStatuses")).SetItemChecked(0, true);
                    ((Button)Find(page, "btnSave")).PerformClick();

                    admin.ShowTab(AdminTabTypes.ExportTemplates);
                    page = Page(admin, "tpExportTemplates");
                    Find(page, "txtName").Text = "Payroll " + stamp;
                    CheckedListBox payrollTypes = (CheckedListBox)Find(page, "clbPayrollTypes");
                    // FindStringExact returns -1 when the payroll type just saved is not listed,
                    // and SetItemChecked(-1, …) then throws, so this line also checks that the
                    // page offers the new type.
                    payrollTypes.SetItemChecked(payrollTypes.FindStringExact("Regular " + stamp), true);
                    ((Button)Find(page, "btnSave")).PerformClick();
                }

                // A bare Form hosts PayrollOptionsUC on its own, so the wizard's payroll options
                // are tested without the rest of the wizard.
                using (Form wizard = new Form())
                {
                    PayrollOptionsUC options = new PayrollOptionsUC();
                    wizard.Controls.Add(options);
                    wizard.Show();
                    // RefreshData is called after Show, once the control is placed on a displayed
                    // form. The combo box is then polled, because its items may fill in later.
                    options.RefreshData();
                    ComboBox templates = (ComboBox)Find(options, "cbChooseTemplate");
                    Assert.True(ProgramShell.WaitFor(() => templates.Items.Cast<DataRowView>()
                        .Any(t => Convert.ToString(t["TimeCardTemplateName"]) == "Payroll " + stamp), 20));
                }
            });
        }

        [Fact]
        public void TimecardFilesEachStatusUnderThePayrollTypeThatCountsIt()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                DABoard board = EIOBoardData.DABoard;
                string stamp = DateTime.Now.ToString("HHmmssfff");
                // Looks up a status by its exact display name among the organization's available
                // statuses. Single throws when the name is missing or repeated, so "In", "Lunch"
                // and "Out" must each exist once.
                Func<string, int> status = name => Convert.ToInt32(board.AdminGetAvailableStatuses(board.CurrentUser.OrganizationSys).Tables[0].Rows
                    .Cast<DataRow>().Single(r => Convert.ToString(r["Status"]) == name)["StatusSys"]);
                // Worked counts only the In status and Lunch only the Lunch status. Out is counted
                // by neither, so time after it earns nothing.
                int worked = PayrollType(board, "Worked " + stamp, status("In"));
                int lunch = PayrollType(board, "Lunch " + stamp, status("Lunch"));
                DataRow template = Template(board, "Hours " + stamp, false, worked, lunch);
                // A day in the past, three days back, is used so the punches fall wholly within a
                // closed day.
                DateTime day = DateTime.Today.AddDays(-3);
                // Each tuple is an hour of the day and a status. Worked gets 9–12 plus 13–17, that
                // is 3 + 4 = 7 hours, and Lunch gets 12–13, that is 1 hour. The assertion below
                // expects exactly these two figures.
                foreach (Tuple<int, string> entry in new[] { Tuple.Create(9, "In"), Tuple.Create(12, "Lunch"), Tuple.Create(13, "In"), Tuple.Create(17, "Out") })
                {
                    // StatusHistorySys -1 is passed for each entry, each one dated at day plus the
                    // hour, for the current user's contact.
                    board.UpdateStatusHistory(new ArrayList<Item> { new Item("StatusHistorySys", -1), new Item("ContactSys", board.CurrentUser.ContactSys),
                        new Item("StatusSys", status(entry.Item2)), new Item("ActionDate", day.AddHours(entry.Item1)), new Item("UserSys", board.CurrentUser.UserSys) });
                }

                // IsChanged is set to true so that RefreshDataIfNeeded actually recomputes the
                // preview from the status history instead of treating it as current.
                ReviewTimeCardDetailUC preview = new ReviewTimeCardDetailUC
                {
                    TimecardStartDate = day, TimecardEndDate = day, SelectedContacts = board.CurrentUser.ContactSys.ToString(), TemplateRow = template, IsChanged = true
                };
                preview.RefreshDataIfNeeded();
                // SaveTimeCards returns the saved timecards' keys as a string. That string is
                // passed on unchanged as TimeCardSys to read back the details.
                string timeCards = preview.SaveTimeCards();
                DataTable details = board.GetTimeCardDetails(new ArrayList<Item> { new Item("TimeCardSys", timeCards), new Item("UseOldReturn", 0), new Item("ExportAll", 0) }).Tables[0];
                // Both sides are sorted by payroll type sys, so the detail rows may come back in
                // any order. Any extra or missing detail row makes the sequences differ.
                Assert.Equal(new[] { Tuple.Create(worked, 7m), Tuple.Create(lunch, 1m) }.OrderBy(t => t.Item1),
                    details.Rows.Cast<DataRow>().Select(r => Tuple.Create(Convert.ToInt32(r["PayrollTypeSys"]), Convert.ToDecimal(r["PaidTime"]))).OrderBy(t => t.Item1));
            });
        }

        [Fact]
        public void HorizontalTemplatesExportFileCarriesEachPayrollTypesHoursUnderTheColumnNamedForIt()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                DABoard board = EIOBoardData.DABoard;
                string stamp = DateTime.Now.ToString("HHmmssfff");
                // The first two available statuses are taken by position, so the organization
                // needs at least two. Their names do not matter here, because hours are written
                // directly into the timecard.
                int regular = PayrollType(board, "Regular hours " + stamp, Convert.ToInt32(board.AdminGetAvailableStatuses(board.CurrentUser.OrganizationSys).Tables[0].Rows[0]["StatusSys"]));
                int overtime = PayrollType(board, "Overtime " + stamp, Convert.ToInt32(board.AdminGetAvailableStatuses(board.CurrentUser.OrganizationSys).Tables[0].Rows[1]["StatusSys"]));
                DataRow template = Template(board, "Across " + stamp, false, regular, overtime);
                int templateSys = Convert.ToInt32(template["TimeCardTemplateSys"]);
                // The template names the payroll type "Regular hours …" "Regular …".
                board.InsertUpdateExportColumn(null, templateSys, "Regular " + stamp, (int)BDExportColumn.BDExportColumnType.PayrollType, regular, 1);
                board.InsertUpdateExportColumn(null, templateSys, "Overtime " + stamp, (int)BDExportColumn.BDExportColumnType.PayrollType, overtime, 2);
                // The Total column passes -1 where the other columns pass a payroll type sys. It
                // takes position 3, so it comes last.
                board.InsertUpdateExportColumn(null, templateSys, "Total", (int)BDExportColumn.BDExportColumnType.Total, -1, 3);
                // The timecard holds 7.5 regular and 1.25 overtime hours, so the Total column must
                // show 7.5 + 1.25 = 8.75.
                int timeCard = TimeCard(board, Tuple.Create(regular, 7.5m), Tuple.Create(overtime, 1.25m));

                // A new folder per run keeps the export file alone in it, so
                // Directory.GetFiles(folder).Single() below finds exactly that file. Single throws
                // if the export wrote none or several.
                string folder = Path.Combine(Path.GetTempPath(), "export" + stamp);
                Directory.CreateDirectory(folder);
                using (CreateReviewTimeCardForm wizard = new CreateReviewTimeCardForm())
                {
                    // As the wizard holds them when its export page is reached.
                    foreach (Tuple<string, object> field in new[] { Tuple.Create("templateRow", (object)template), Tuple.Create("timeCardList", (object)timeCard.ToString()),
                        Tuple.Create("folderPath", (object)folder) })
                        typeof(CreateReviewTimeCardForm).GetField(field.Item1, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wizard, field.Item2);
                    // ExportTimeCards is private and returns bool. Invoke returns it boxed, so it
                    // is cast before the assertion.
                    Assert.True((bool)typeof(CreateReviewTimeCardForm).GetMethod("ExportTimeCards", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wizard, null));
                }
                string[] lines = File.ReadAllLines(Directory.GetFiles(folder).Single());
                // Every header is quoted and joined by the template's comma delimiter. Date comes
                // before the template's own columns in their position order 1, 2, 3.
                Assert.Equal("\"Date\",\"Regular " + stamp + "\",\"Overtime " + stamp + "\",\"Total\"", lines[0]);
                // The amounts are written with two decimals, so 7.5 appears as "7.50". EndsWith is
                // used because the line starts with the date, whose text depends on the day.
                Assert.EndsWith("\"7.50\",\"1.25\",\"8.75\"", lines[1]);
            });
        }

        [Fact]
        public void HorizontalTemplateWithoutATotalColumnExportsEachPayrollTypesHours()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                DABoard board = EIOBoardData.DABoard;
                string stamp = DateTime.Now.ToString("HHmmssfff");
                int regular = PayrollType(board, "Regular hours " + stamp, Convert.ToInt32(board.AdminGetAvailableStatuses(board.CurrentUser.OrganizationSys).Tables[0].Rows[0]["StatusSys"]));
                int overtime = PayrollType(board, "Overtime " + stamp, Convert.ToInt32(board.AdminGetAvailableStatuses(board.CurrentUser.OrganizationSys).Tables[0].Rows[1]["StatusSys"]));
                // The same setup as the previous test, but without a Total column, so the file
                // must end after the Overtime column.
                DataRow template = Template(board, "No total " + stamp, false, regular, overtime);
                int templateSys = Convert.ToInt32(template["TimeCardTemplateSys"]);
                board.InsertUpdateExportColumn(null, templateSys, "Regular " + stamp, (int)BDExportColumn.BDExportColumnType.PayrollType, regular, 1);
                board.InsertUpdateExportColumn(null, templateSys, "Overtime " + stamp, (int)BDExportColumn.BDExportColumnType.PayrollType, overtime, 2);
                int timeCard = TimeCard(board, Tuple.Create(regular, 7.5m), Tuple.Create(overtime, 1.25m));

                string folder = Path.Combine(Path.GetTempPath(), "nototal" + stamp);
                Directory.CreateDirectory(folder);
                using (CreateReviewTimeCardForm wizard = new CreateReviewTimeCardForm())
                {
                    foreach (Tuple<string, object> field in new[] { Tuple.Create("templateRow", (object)template), Tuple.Create("timeCardList", (object)timeCard.ToString()),
                        Tuple.Create("folderPath", (object)folder) })
                        typeof(CreateReviewTimeCardForm).GetField(field.Item1, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wizard, field.Item2);
                    Assert.True((bool)typeof(CreateReviewTimeCardForm).GetMethod("ExportTimeCards", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wizard, null));
                }
                string[] lines = File.ReadAllLines(Directory.GetFiles(folder).Single());
                Assert.Equal("\"Date\",\"Regular " + stamp + "\",\"Overtime " + stamp + "\"", lines[0]);
                // With no Total column, the row ends at 1.25 and no 8.75 appears.
                Assert.EndsWith("\"7.50\",\"1.25\"", lines[1]);
            });
        }

        [Fact]
        public void ExportWritesHoursInTheLastColumnAsTheNumberTheyAre()
        {
            // Runs without the program shell: TimeCardExport works on a plain DataTable, with no
            // board data behind it.
            DataTable table = new DataTable();
            table.Columns.Add("Full Name");
            table.Columns.Add("Hours", typeof(decimal));
            table.Rows.Add("Ann Smith", 12.5m);
            // Path.GetTempFileName creates an empty file, which Export writes over.
            string file = Path.GetTempFileName();
            new TimeCardExport { Data = table, Format = TimeCardFormat.EB, Delimiter = "," }.Export(file);
            // The decimal 12.5 is expected as "12.5", with no padding to two decimals. Every
            // field, headers included, is quoted.
            Assert.Equal(new[] { "\"Full Name\",\"Hours\"", "\"Ann Smith\",\"12.5\"" }, File.ReadAllLines(file));
        }

        [Fact]
        public void TimecardDetailEditCancelledKeepsTheTotalsRowsSum()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                DABoard board = EIOBoardData.DABoard;
                string stamp = DateTime.Now.ToString("HHmmssfff");
                int regular = PayrollType(board, "Regular " + stamp, Convert.ToInt32(board.AdminGetAvailableStatuses(board.CurrentUser.OrganizationSys).Tables[0].Rows[0]["StatusSys"]));
                // A template with a single payroll type gives one detail row, so the sum row must
                // equal that row's 7.5 hours.
                DataRow template = Template(board, "Detail " + stamp, false, regular);
                int timeCard = TimeCard(board, Tuple.Create(regular, 7.5m));
                // TimeCardSys is given as a comma-separated list with -1 ahead of the real card's
                // key.
                using (TimeCardDetailForm detail = new TimeCardDetailForm { TimeCardSys = "-1," + timeCard, TemplateRow = template })
                {
                    // As the Review page's View button opens it; the default view holds the Edit button.
                    detail.Show();
                    // The sheet is expected to reach 3 rows. The test waits for that and for Edit
                    // to be enabled before touching them, because both fill in after Show.
                    SheetView sheet = ((FpSpread)Find(detail, "fpsTimeCardDetail")).Sheets[0];
                    Button edit = (Button)Find(detail, "buttonEdit");
                    Assert.True(ProgramShell.WaitFor(() => sheet.RowCount == 3 && edit.Enabled, 20));
                    ((RadioButton)Find(detail, "radioButtonDefaultView")).Checked = true;
                    // The first click enters edit mode and the second cancels it. After that the
                    // button's text must be back to "&Edit".
                    edit.PerformClick();
                    edit.PerformClick();
                    Assert.Equal("&Edit", edit.Text);
                    // Cell [2, 3] is the figure that must still read 7.5 after the cancel, the
                    // same value the timecard was created with.
                    Assert.Equal(7.5, Convert.ToDouble(sheet.Cells[2, 3].Value));
                }
            });
        }

        [Fact]
        public void EmployeeListEditedAndSavedLeavesTheListsButtonsEnabled()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                string stamp = DateTime.Now.ToString("HHmmssfff");
                // The wizard is shown with its default mode. Its employee-list controls sit on the
                // tbcontactSelection page.
                using (CreateReviewTimeCardForm wizard = new CreateReviewTimeCardForm())
                {
                    wizard.Show();
                    Control lists = Find(wizard, "tbcontactSelection");
                    CheckedListBox contacts = (CheckedListBox)Find(lists, "chklbContacts");
                    Button save = (Button)Find(lists, "btnSave");
                    // Save being enabled and the contact list being filled show that the page has
                    // finished loading. Clicking earlier would act on an empty list.
                    Assert.True(ProgramShell.WaitFor(() => contacts.Items.Count > 0 && save.Enabled, 20));
                    // A new list saved, then renamed.
                    ((Button)Find(lists, "btnNewList")).PerformClick();
                    Find(lists, "tbEmployeeList").Text = "Crew " + stamp;
                    // The first contact is checked so that the new list has a member; at least one
                    // contact must be listed.
                    contacts.SetItemChecked(0, true);
                    save.PerformClick();
                    ((Button)Find(lists, "btnEditList")).PerformClick();
                    Find(lists, "tbEmployeeList").Text = "Crew B " + stamp;
                    save.PerformClick();
                    Assert.Equal("&Delete", Find(lists, "btnDeleteList").Text); // out of the edit
                    // Assert.All passes each button's name as the message, so a failure names the
                    // disabled button.
                    Assert.All(new[] { "btnSave", "btnEditList", "btnNewList", "btnDeleteList" }, name => Assert.True(Find(lists, name).Enabled, name));
                }
            });
        }

        [Fact]
        public void CreateAndReviewTimecardsExportsEndOnTheExportPageWithFinish()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                DABoard board = EIOBoardData.DABoard;
                string stamp = DateTime.Now.ToString("HHmmssfff");
                // The same lookup by exact status name as in the timecard test: "In" and "Out"
                // must each exist once.
                Func<string, int> status = name => Convert.ToInt32(board.AdminGetAvailableStatuses(board.CurrentUser.OrganizationSys).Tables[0].Rows
                    .Cast<DataRow>().Single(r => Convert.ToString(r["Status"]) == name)["StatusSys"]);
                // The template is vertical and has one payroll type counting only In. The punches
                // at 9 and 17 below are what Create turns into a timecard.
                DataRow template = Template(board, "Wizard " + stamp, true, PayrollType(board, "Wizard " + stamp, status("In")));
                DateTime day = DateTime.Today.AddDays(-5);
                foreach (Tuple<int, string> entry in new[] { Tuple.Create(9, "In"), Tuple.Create(17, "Out") })
                    board.UpdateStatusHistory(new ArrayList<Item> { new Item("StatusHistorySys", -1), new Item("ContactSys", board.CurrentUser.ContactSys),
                        new Item("StatusSys", status(entry.Item2)), new Item("ActionDate", day.AddHours(entry.Item1)), new Item("UserSys", board.CurrentUser.UserSys) });
                string folder = Path.Combine(Path.GetTempPath(), "wizard" + stamp);
                Directory.CreateDirectory(folder);
                // The timer runs on the UI thread, so its Tick can click buttons of a modal dialog
                // while PerformClick is waiting for the dialog to close.
                using (Timer yes = new Timer { Interval = 200 })
                {
                    // Answers Yes to "Are you sure you wish to process selected timecards?".
                    yes.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Text == "Workplace Question").SelectMany(f => f.Controls.OfType<Button>())
                        .Where(b => b.Text.Contains("Yes")).ToList().ForEach(b => b.PerformClick());
                    yes.Start();
                    // Create must run before Review, because Review checks the contact's most
                    // recent timecard, which is the one Create just made. Each mode writes one
                    // export file into the shared folder.
                    foreach (CreateReviewMode mode in new[] { CreateReviewMode.Create, CreateReviewMode.Review })
                    {
                        using (CreateReviewTimeCardForm wizard = new CreateReviewTimeCardForm { FormMode = mode })
                        {
                            wizard.Show();
                            Button next = (Button)Find(wizard, "buttonNext");
                            CheckedListBox contacts = (CheckedListBox)Find(wizard, "chklbContacts");
                            Assert.True(ProgramShell.WaitFor(() => contacts.Items.Count > 0, 20));
                            // FindIndex returns -1 when the current user's contact is not listed,
                            // and SetItemChecked then throws.
                            contacts.SetItemChecked(contacts.Items.Cast<DataRowView>().ToList().FindIndex(c => Convert.ToInt32(c["ContactSys"]) == board.CurrentUser.ContactSys), true);
                            next.PerformClick();
                            ComboBox templates = (ComboBox)Find(wizard, "cbChooseTemplate");
                            Assert.True(ProgramShell.WaitFor(() => templates.Items.Cast<DataRowView>().Any(t => Equals(t["TimeCardTemplateSys"], template["TimeCardTemplateSys"])), 20));
                            // SelectedValue is set only after waiting until the new template is
                            // among the items; setting it earlier would select nothing.
                            templates.SelectedValue = template["TimeCardTemplateSys"];
                            Find(wizard, "tbExportLocation").Text = folder;
                            next.PerformClick();
                            TreeListView cards = (TreeListView)Find(wizard, "tlvReviewTimecard");
                            Assert.True(ProgramShell.WaitFor(() => cards.Items.Count > 0, 20));
                            if (mode == CreateReviewMode.Create)
                            {
                                // The pay period, then the preview page.
                                ((DateTimePicker)Find(wizard, "dtStartDate")).Value = ((DateTimePicker)Find(wizard, "dtEndDate")).Value = day;
                                next.PerformClick();
                            }
                            else
                                cards.Items[0].Checked = true; // the contact's last timecard, which Create has just made
                            next.PerformClick();
                            TabControl pages = (TabControl)Find(wizard, "tcCreateReviewTimecard");
                            // Once the export is done, the wizard is expected to keep only its
                            // export tab. The wait allows for the tabs being removed after the
                            // click returns.
                            Assert.True(ProgramShell.WaitFor(() => pages.TabCount == 1, 10));
                            Assert.Equal("tabExportFile", pages.SelectedTab.Name);
                            Assert.Equal("&Finish", Find(wizard, "buttonCancel").Text);
                        }
                    }
                }
                // Two files are expected, one from the Create pass and one from the Review pass.
                Assert.Equal(2, Directory.GetFiles(folder).Length);
            });
        }

        private static int PayrollType(DABoard board, string name, int statusSys)
        {
            // Saves a new payroll type with the given name in both name arguments, seven true
            // flags and a final true. It returns the new payroll type's sys.
            int payrollType = board.InsertUpdatePayrollType(null, board.CurrentUser.OrganizationSys, name, name, Enumerable.Repeat(true, 7).ToArray(), true);
            // The payroll type counts exactly the one status passed in.
            board.SetPayrollTypeStatuses(payrollType, new[] { statusSys });
            return payrollType;
        }

        private static DataRow Template(DABoard board, string name, bool vertical, params int[] payrollTypes)
        {
            // Creates a csv template with a comma delimiter and the vertical flag as given. It
            // returns the template's key, which is then tied to the payroll types.
            int template = board.InsertUpdateTimecardTemplate(null, board.CurrentUser.OrganizationSys, name, "csv", ",", false, true, false, vertical, true);
            board.SetTemplatePayrollTypes(template, payrollTypes);
            // The template is read back from the organization's list rather than built locally, so
            // callers get the row the program itself would load. Single throws if the new key is
            // not found.
            return board.GetTimeCardTemplate(new ArrayList<Item> { new Item("OrganizationSys", board.CurrentUser.OrganizationSys) }).Tables[0].Rows
                .Cast<DataRow>().Single(r => Convert.ToInt32(r["TimeCardTemplateSys"]) == template);
        }

        private static int TimeCard(DABoard board, params Tuple<int, decimal>[] hours)
        {
            // Creates one timecard for the current user's contact, starting and ending today, and
            // takes its sys from the first returned row.
            int timeCard = Convert.ToInt32(board.CreateTimeCard(new ArrayList<Item> { new Item("OrganizationSys", board.CurrentUser.OrganizationSys),
                new Item("ContactSys", board.CurrentUser.ContactSys), new Item("StartDate", DateTime.Today), new Item("EndDate", DateTime.Today),
                new Item("UserSys", board.CurrentUser.UserSys) }).Tables[0].Rows[0]["TimeCardSys"]);
            // Writes one detail row per tuple, pairing a payroll type sys with its paid hours, all
            // dated today.
            foreach (Tuple<int, decimal> hour in hours)
                board.CreateTimeCardDetail(new ArrayList<Item> { new Item("TimeCardSys", timeCard), new Item("WorkDate", DateTime.Today),
                    new Item("PayrollTypeSys", hour.Item1), new Item("PaidTime", hour.Item2), new Item("UserSys", board.CurrentUser.UserSys),
                    new Item("TimecardDetailType", 1), new Item("TimecardDetailValue", null) });
            return timeCard;
        }

        private static Control Page(AdministrationForm admin, string name)
        {
            TabControl tabs = (TabControl)Find(admin, "tcAdmin");
            Assert.Equal(name, tabs.SelectedTab.Name);
            return tabs.SelectedTab;
        }

        private static Control Find(Control parent, string name)
        {
            // Searches all nested controls and returns null when the name is absent. Callers cast
            // and use the result directly, so a missing control fails with an exception at the
            // caller.
            return parent.Controls.Find(name, true).FirstOrDefault();
        }
    }
}
