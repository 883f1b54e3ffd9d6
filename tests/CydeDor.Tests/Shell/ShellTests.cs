/*
 * Drives the whole program inside ProgramShell.Run against a live database: the shell signs in its
 * administrator, and each test then uses the board, its row menus, the status form, the settings
 * form and the login paths as a user would. Forms are found by control name through Find. Key
 * presses and mouse clicks are delivered by invoking the controls' protected WndProc, OnKeyUp or
 * OnSelectionChangeCommitted through reflection. Changes are checked by polling with
 * ProgramShell.WaitFor, usually after forcing RefreshGrid(true), because server changes reach the
 * grid only on a refresh. Tests share one program and one database. Each test that changes a
 * setting, a row or a flag puts it back in a finally block, and several turn AutoLogin off so the
 * manager thread does not log in amid their own log-ins.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using CydeDor.Forms;
using CydeDor.Forms.Login;
using GlobalLibrary;
using HelperLibrary;
using MySqlConnector;
using Xunit;

namespace CydeDor.Tests
{
    /// <summary>
    /// The board's and the shell's jobs in the program joined as Program.Main joins it: sign-up,
    /// login, the board's rows, a status change (also from a right click's row menu), the settings
    /// across a new login, the toolbar's commands as stored, the login dialog and an ended trial.
    /// </summary>
    public class ShellTests
    {
        [Fact]
        public void SignUpMakesATrialTheAdministratorLogsInWith()
        {
            // Run starts or reuses the shell and runs the body with the program set up. LogIn
            // signs in the administrator that the sign-up created.
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                Assert.Equal(ProgramShell.UserName, EIOBoardData.DASettings.UserName);
                Assert.True(EIOBoardData.DASettings.AutoLogin);
                Assert.True(EIOBoardData.DABoard.AppSec.BDemoTrial);
                // Only dates are compared: the trial ends 30 days after the sign-up day, whatever
                // the time of day.
                Assert.Equal(DateTime.Now.AddDays(30).Date, EIOBoardData.DABoard.AppSec.DTExpirationDate);
                Assert.True(EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.Ap_Administration));
                // The trial's administrator holds both the administration right and the right to
                // change other users' statuses.
                Assert.True(EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.MultiUserStateChanged));
            });
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheProductsMessageAndTheRightOneLogsIn()
        {
            ProgramShell.Run(() =>
            {
                // The manager thread's automatic log-in (every second while logged out) is kept
                // from logging the saved user in amid these log-ins (it cleared the refusal's message).
                EIOBoardData.DASettings.AutoLogin = false;
                try
                {
                    // The helper logs out only if a session is open, then waits for the logged-out
                    // state. The refused log-in therefore starts from no session.
                    LogOut();
                    // The login thread gives the refusal as a message; LogonCore returns.
                    EIOBoardData.LogonCore(ProgramShell.UserName, "wrong", false, false);
                    // A refusal leaves no session, so the only sign of it is the message the login
                    // thread shows; it is polled for with a limit of 20.
                    Assert.True(ProgramShell.WaitFor(() => ProgramShell.IsMessageShown("Invalid User Name or Password."), 20));
                    Assert.False(EIOBoardData.IsLoggedIn());

                    // The same call with the right password succeeds at once, without waiting,
                    // because LogonCore returns after the log-in.
                    EIOBoardData.LogonCore(ProgramShell.UserName, ProgramShell.Password, false, false);
                    Assert.True(EIOBoardData.IsLoggedIn());
                }
                finally
                {
                    // AutoLogin is restored even when an assertion fails, because later tests rely
                    // on the manager thread logging the saved user in again.
                    EIOBoardData.DASettings.AutoLogin = true;
                }
            });
        }

        [Fact]
        public void LogOnAsAnotherUserSwitchesToItAndAReconnectWithNoStoredPasswordKeepsTheUser()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                // The time of day down to milliseconds makes the user name unique, so repeated
                // runs against the same database do not collide on it.
                string other = "rhys" + DateTime.Now.ToString("HHmmssfff");
                // The new user is put in the administrator's own organisation, so the log-on below
                // switches users within one organisation.
                EIOBoardData.DABoard.AdminInsertUpdateUser(new ArrayList<Item> {
                    new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys), new Item("UserTypeSys", 1), new Item("FirstName", "Rhys"),
                    new Item("UserName", other), new Item("Password", "Rhys1234") });
                // The saved password is kept so the finally block can put it back after it is
                // blanked below.
                string password = EIOBoardData.DASettings.Password;
                // As for the wrong password: no automatic log-in of the saved user amid these log-ins.
                EIOBoardData.DASettings.AutoLogin = false;
                try
                {
                    // Another user of the organisation logs on over the running session.
                    EIOBoardData.LogonCore(other, "Rhys1234", false, false);
                    Assert.True(EIOBoardData.IsLoggedIn());
                    Assert.Equal(other, EIOBoardData.DABoard.CurrentUser.UserName);
                    // Logging the administrator back on over the other user's session has to
                    // switch CurrentUser again.
                    EIOBoardData.LogonCore(ProgramShell.UserName, ProgramShell.Password, false, false);
                    Assert.Equal(ProgramShell.UserName, EIOBoardData.DABoard.CurrentUser.UserName);

                    // The connection lost, the saved log-in (no password stored, as the login
                    // screen keeps it without automatic log-in) logs the same user on again.
                    EIOBoardData.DASettings.Password = "";
                    // Marking the session ConnectionLost makes the parameterless LogonCore act as
                    // a reconnect from the saved settings. With Password blanked, it must still
                    // come back as the same user.
                    EIOBoardData.SetSessionStatus(ApplicationSessionStatus.ConnectionLost);
                    EIOBoardData.LogonCore();
                    Assert.True(EIOBoardData.IsLoggedIn());
                    Assert.Equal(ProgramShell.UserName, EIOBoardData.DABoard.CurrentUser.UserName);
                }
                finally
                {
                    EIOBoardData.DASettings.Password = password;
                    EIOBoardData.DASettings.AutoLogin = true;
                    // The finally block restores the saved password and AutoLogin and logs in
                    // again, so the next test starts with the administrator signed in.
                    ProgramShell.LogIn();
                }
            });
        }

        [Fact]
        public void AzureAdLogOnSignsInTheTiedUserSignOutForgetsTheAccountAndAnUntiedOneIsRefused()
        {
            // The sign-in service stand-in at the address App.config gives (AzureAdServiceAddress), and
            // the browser stand-in as xdg-open's http handler, as ./start.sh sets them.
            string standIn = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/azure-ad"));
            // The directory is put first on PATH, so the programs in it are found before others of
            // the same name. XDG_DATA_DIRS puts its share folder first, so the desktop's handler
            // lookup finds its entries.
            Environment.SetEnvironmentVariable("PATH", standIn + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("XDG_DATA_DIRS", standIn + "/share:/usr/share");
            // A fresh account id for each run, so a tie left by an earlier run cannot match.
            string accountId = Guid.NewGuid().ToString();
            // The sign-in service listens on localhost port 18087 and is started before the shell
            // runs. The using block stops it after the test.
            using (AzureAdService.SignInServer service = new AzureAdService.SignInServer("http://localhost:18087", "cydedor-board", "sam@contoso.example", accountId))
            {
                service.Start();
                ProgramShell.Run(() =>
                {
                    EIOBoardData.DASettings.AutoLogin = false;
                    try
                    {
                        LogOut();
                        // An account an earlier run left in MSAL's cache (HOME) would be signed in silently.
                        System.Threading.Tasks.Task.Run(EIOBoardData.LogoutWithAAD).Wait();
                        // The administrator's row is given the account id that the sign-in service
                        // reports, so the Azure AD log-on (last argument true) finds that user.
                        TieAzureAdAccount(accountId);
                        EIOBoardData.LogonCore(null, null, false, true);
                        Assert.True(EIOBoardData.IsLoggedIn());
                        Assert.Equal(ProgramShell.UserName, EIOBoardData.DASettings.UserName);

                        ToolStripItemClass.GetItem(ToolStripItemType.LogoutWAAD).PerformClick();
                        // Logging out alone is not enough: the account must also be gone from the
                        // cache, so the next Azure AD log-on cannot sign in silently.
                        Assert.True(ProgramShell.WaitFor(() => EIOBoardData.IsLoggedOut() && System.Threading.Tasks.Task.Run(EIOBoardData.GetCurrentAccountAAD).Result == null, 20));

                        // With the tie removed, the same account belongs to no user. The log-on
                        // must be refused with the same message as a wrong password.
                        TieAzureAdAccount(null);
                        EIOBoardData.LogonCore(null, null, false, true);
                        Assert.True(ProgramShell.WaitFor(() => ProgramShell.IsMessageShown("Invalid User Name or Password."), 20));
                        Assert.False(EIOBoardData.IsLoggedIn());
                    }
                    finally
                    {
                        // The Azure AD log-on changed the saved settings, so the flag and the
                        // saved user name are reset for the tests that follow.
                        EIOBoardData.DASettings.AzureADAuthentication = false;
                        EIOBoardData.DASettings.UserName = ProgramShell.UserName;
                        EIOBoardData.DASettings.AutoLogin = true;
                    }
                });
            }
        }

        [Fact]
        public void BoardShowsTheOrganisationsUsers()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                // The board fills its rows after the log-in, so the test waits for the
                // administrator's own row before reading the others.
                Assert.True(ProgramShell.WaitFor(() => BoardUser(ProgramShell.UserName) != null));
                // Every person on the board must belong to the signed-in user's organisation.
                Assert.All(BoardUsers(), user => Assert.Equal(EIOBoardData.DABoard.CurrentUser.OrganizationSys, user.OrganizationSys));
            });
        }

        [Fact]
        public void BoardLoadsItsGroupTabsAndKeepsItsGridAcrossACacheReload()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                BoardUC board = EIOBoardData.BoardUC;
                // The tabs are built from the loaded groups, so the tab check waits for DataStatus
                // Loaded, with a limit of 30.
                Assert.True(ProgramShell.WaitFor(() => board.DataStatus == AsyncLoadDataStatus.Loaded, 30));
                Assert.Contains(board.TCBoard.TabPages.Cast<TabPage>(), tab => tab.Text == "Everyone");

                // After a cache reload the first tab must read "All" at once. The administrator's
                // row has to come back within a limit of 10.
                EIOBoardData.DABoard.RefreshCache();
                Assert.Equal("All", board.TCBoard.TabPages[0].Text);
                Assert.True(ProgramShell.WaitFor(() => BoardUser(ProgramShell.UserName) != null, 10));
            });
        }

        [Fact]
        public void StatusSetInStatusFormShowsOnTheBoard()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                Assert.True(ProgramShell.WaitFor(() => BoardUser(ProgramShell.UserName) != null));
                UserInfo me = BoardUser(ProgramShell.UserName);
                // The status chosen differs from the current one and needs neither a comment nor a
                // return time, so OK can save it with no more input.
                BDStatus status = DAStatus.FilterList().First(s => s.StatusSys != me.StatusSys && !s.RequireComment && !s.RequireReturnTime);

                using (StatusForm form = new StatusForm())
                {
                    form.Users.Add(me);
                    // The new values are set before the form is shown: the status, the comment
                    // "Shell test", and null for the other three arguments.
                    form.SetNewValues(status.StatusSys, "Shell test", null, null, null);
                    form.Show();
                    ((Button)Find(form, "btnOK")).PerformClick();
                }
                // Each poll forces a grid refresh, because a status saved on the server reaches
                // the grid's rows only when the grid reloads.
                Assert.True(ProgramShell.WaitFor(() =>
                {
                    EIOBoardData.BoardUC.RefreshGrid(true);
                    return BoardUser(ProgramShell.UserName)?.StatusSys == status.StatusSys;
                }));
                // The comment typed in the form must be stored along with the status.
                Assert.Equal("Shell test", BoardUser(ProgramShell.UserName).Comment);
            });
        }

        [Fact]
        public void RightClickOnABoardRowOpensTheRowMenuWhoseInOrOutSetsTheRow()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                Assert.True(ProgramShell.WaitFor(() => BoardUser(ProgramShell.UserName) != null));
                ContextMenuStrip menu = RightClickRow(ProgramShell.UserName);
                // The item clicked is the opposite of the current state: In if the row is out,
                // otherwise Out. The click therefore always changes the status, whatever an
                // earlier test left.
                bool isOut = BoardUser(ProgramShell.UserName).StatusSys == EIOBoardData.DABoard.OutStatusSys;
                menu.Items[isOut ? "InStatusToolStripMenuItem1" : "OutStatusToolStripMenuItem1"].PerformClick();
                int expected = isOut ? EIOBoardData.DABoard.InStatusSys : EIOBoardData.DABoard.OutStatusSys;
                Assert.True(ProgramShell.WaitFor(() =>
                {
                    EIOBoardData.BoardUC.RefreshGrid(true);
                    return BoardUser(ProgramShell.UserName)?.StatusSys == expected;
                }));
            });
        }

        [Fact]
        public void CancelOrEscapeClosesTheRowMenusUpdateStatusWithNoChange()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                Assert.True(ProgramShell.WaitFor(() => BoardUser(ProgramShell.UserName) != null));
                int status = BoardUser(ProgramShell.UserName).StatusSys;
                // The loop runs twice: once closing with Cancel and once with Escape. Both must
                // leave the status as it was.
                foreach (bool escape in new[] { false, true })
                {
                    RightClickRow(ProgramShell.UserName).Items["OtherStatusToolStripMenuItem1"].PerformClick();
                    StatusForm form = Application.OpenForms.OfType<StatusForm>().Single();
                    ((ListBox)Find(form, "lbStatuses")).SelectedIndex = 1;
                    if (escape)
                    {
                        // Escape pressed in the status list, as the window system hands the key to it.
                        Message key = Message.Create(Find(form, "lbStatuses").Handle, 0x0100, (IntPtr)Keys.Escape, IntPtr.Zero);
                        // PreProcessMessage is where a key-down message meets the form's own key
                        // handling before the control gets it.
                        Find(form, "lbStatuses").PreProcessMessage(ref key);
                    }
                    else
                        ((Button)Find(form, "btnCancel")).PerformClick();
                    // The form must close and be disposed on its own, within a limit of 10.
                    Assert.True(ProgramShell.WaitFor(() => form.IsDisposed, 10));
                }
                EIOBoardData.BoardUC.RefreshGrid(true);
                // After both closings and a forced refresh, the stored status still equals the one
                // read before the loop.
                Assert.Equal(status, BoardUser(ProgramShell.UserName).StatusSys);
            });
        }

        [Fact]
        public void SetGroupsInTheRowMenuTakesThePersonOutOfTheFirstGroupAndBackIn()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                Assert.True(ProgramShell.WaitFor(() => BoardUser(ProgramShell.UserName) != null));
                // The first pass expects the person out of the group and the second expects them
                // back in. Each click of the same first item toggles membership, so the order of
                // the loop matters.
                foreach (bool member in new[] { false, true })
                {
                    ToolStripMenuItem setGroups = (ToolStripMenuItem)((ToolStripMenuItem)RightClickRow(ProgramShell.UserName)
                        .Items["groupMembershipToolStripMenuItem"]).DropDownItems["setGroupstoolStripMenuItem"];
                    // The drop-down is opened before its first item is read, as a user would open
                    // it before clicking.
                    setGroups.ShowDropDown();
                    ToolStripItem first = setGroups.DropDownItems[0];
                    // Each group item carries its BDGroup in Tag, so the group number checked
                    // after the click comes from the item clicked.
                    int group = ((BDGroup)first.Tag).GroupSys;
                    first.PerformClick();
                    Assert.True(ProgramShell.WaitFor(() =>
                    {
                        EIOBoardData.BoardUC.RefreshGrid(true);
                        return BoardUser(ProgramShell.UserName)?.GroupSysList.Contains(group) == member;
                    }));
                }
            });
        }

        [Fact]
        public void FriendsMyBoxIsTickedFromTheLoadedBoard()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                // The signed-in user is added as their own favourite, so their row's "My" cell
                // should become ticked once the board reloads.
                EIOBoardData.DABoard.MyFriendsAddAsync(EIOBoardData.DABoard.CurrentUser.ContactSys);
                DataGridView grid = (DataGridView)Find(ProgramShell.MainForm, "dgvUserStatuses");
                Assert.True(ProgramShell.WaitFor(() =>
                {
                    EIOBoardData.BoardUC.RefreshGrid(true);
                    DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (r.Cells[0].Tag as UserInfo)?.UserName == ProgramShell.UserName);
                    // true.Equals is used because the cell's value may be null or not a bool
                    // before the load, and a cast would throw.
                    return row != null && true.Equals(row.Cells.Cast<DataGridViewCell>().First(c => c.OwningColumn.HeaderText == "My").Value);
                }));
            });
        }

        [Fact]
        public void SpaceOnARowsMyBoxMakesThatRowsPersonAFavouriteNotTheOneRightClickedBefore()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                // As Add Patient stores a new patient: a contact without a login.
                EIOBoardData.DABoard.InsertUpdateUser(new ArrayList<Item>
                {
                    new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys), new Item("FirstName", "Fiona"),
                    new Item("LastName", "Favourite"), new Item("UserTypeSys", (int)UserTypes.Patient), new Item("IsContact", true)
                });
                DataGridView grid = (DataGridView)Find(ProgramShell.MainForm, "dgvUserStatuses");
                // The patient's row is found by its Name cell, and its "My" cell is returned. The
                // result is null until the grid holds that row.
                Func<DataGridViewCell> myBox = () => grid.Rows.Cast<DataGridViewRow>()
                    .Where(r => r.Cells.Cast<DataGridViewCell>().Any(c => c.OwningColumn.HeaderText == "Name" && "Fiona Favourite".Equals(c.Value)))
                    .Select(r => r.Cells["My"]).FirstOrDefault();
                Assert.True(ProgramShell.WaitFor(() =>
                {
                    EIOBoardData.BoardUC.RefreshGrid(true);
                    // The polling waits for both rows, because the administrator's row is
                    // right-clicked below and the patient's box is ticked.
                    return myBox() != null && BoardUser(ProgramShell.UserName) != null;
                }));

                // The administrator's row right-clicked (its menu closed again), then the patient's My
                // box made the current cell and the space bar pressed, as the window system hands the
                // key to the grid.
                RightClickRow(ProgramShell.UserName).Close();
                UserInfo me = BoardUser(ProgramShell.UserName);
                // The administrator's favourite flag is kept, so the test can show that the key
                // acted on the current cell's row and not on the row right-clicked before.
                bool myFriend = me.MyFriend;
                DataGridViewCell box = myBox();
                // The cell's Tag holds the row's UserInfo, which the key press must change.
                UserInfo patient = (UserInfo)box.Tag;
                Assert.False(patient.MyFriend);
                grid.CurrentCell = box;
                // WndProc is protected, so it is reached through reflection. It is given a
                // key-down of the space bar, as the window system would deliver it to the focused
                // grid.
                typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { Message.Create(grid.Handle, 0x0100, (IntPtr)Keys.Space, IntPtr.Zero) });
                Assert.True(ProgramShell.WaitFor(() => true.Equals(box.Value) && patient.MyFriend, 10));
                // The right-clicked administrator's flag must be unchanged.
                Assert.Equal(myFriend, me.MyFriend);
            });
        }

        [Fact]
        public void SearchPaneChoiceFiltersAtOnceAndTheLocationStaysChosenAcrossARefresh()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                BoardUC board = EIOBoardData.BoardUC;
                Assert.True(ProgramShell.WaitFor(() => BoardUser(ProgramShell.UserName) != null));
                int status = BoardUser(ProgramShell.UserName).StatusSys;
                try
                {
                    // Choose raises the committed-selection event as a user's choice does. A
                    // programmatic SelectedIndex alone does not, and the board filters only on
                    // that event.
                    Choose(board.cbLocation, 1);
                    // The first status entry whose tag is positive and differs from the
                    // administrator's status is picked. Entries with tag 0 or less are skipped, so
                    // a real status hides the administrator's row at once.
                    Choose(board.cbStatus, board.cbStatus.Items.Cast<Item>().ToList().FindIndex(i => Convert.ToInt32(i.Tag) > 0 && Convert.ToInt32(i.Tag) != status));
                    Assert.Null(BoardUser(ProgramShell.UserName));

                    // A forced refresh must not reset the location choice back to the first entry.
                    board.RefreshGrid(true);
                    Assert.Equal(1, board.cbLocation.SelectedIndex);
                }
                finally
                {
                    // The status filter is reset before the location, so the board ends unfiltered
                    // for the next test.
                    Choose(board.cbStatus, 0);
                    Choose(board.cbLocation, 0);
                }
            });
        }

        [Fact]
        public void LocationChoiceAfterARefreshOfAnotherLocationLoadsItsPeople()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                BoardUC board = EIOBoardData.BoardUC;
                Assert.True(ProgramShell.WaitFor(() => BoardUser(ProgramShell.UserName) != null));
                // A second location with nobody at it, as the README's SQL adds one.
                Execute("INSERT INTO OrganizationLocation (OrganizationSys, LocationName) VALUES (@p0, 'Second office')", EIOBoardData.DABoard.CurrentUser.OrganizationSys);
                EIOBoardData.DABoard.RefreshCache();
                Assert.True(ProgramShell.WaitFor(() => board.DataStatus == AsyncLoadDataStatus.Loaded, 30));
                try
                {
                    // The last entry of the location list is chosen.
                    Choose(board.cbLocation, board.cbLocation.Items.Count - 1);
                    // The timed refresh loads the rows of the location chosen.
                    board.RefreshGrid(true);
                    // RowsLoaded waits for the board's background refresh to finish, so the
                    // assertions read the rows of the location chosen.
                    Assert.True(RowsLoaded(board));
                    Choose(board.cbLocation, 0);
                    Assert.True(RowsLoaded(board));
                    // Going back to the first location must load its people again, the
                    // administrator among them.
                    Assert.NotNull(BoardUser(ProgramShell.UserName));
                }
                finally
                {
                    Choose(board.cbLocation, 0);
                }
            });
        }

        [Fact]
        public void UserTypeAndFilterChoicesFilterAtOnceAndTheFilterStaysAcrossAReload()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                BoardUC board = EIOBoardData.BoardUC;
                Assert.True(ProgramShell.WaitFor(() => BoardUser(ProgramShell.UserName) != null));
                // A filter of no group, as Administration ▸ Filters saves one with no group ticked.
                Execute("INSERT INTO OrganizationFilter (OrganizationSys, OrganizationFilterName, AllGroups) VALUES (@p0, 'No groups', 0)", EIOBoardData.DABoard.CurrentUser.OrganizationSys);
                EIOBoardData.DABoard.RefreshCache();
                Assert.True(ProgramShell.WaitFor(() => board.DataStatus == AsyncLoadDataStatus.Loaded, 30));
                try
                {
                    // Choosing the Professional user type must filter at once, and the
                    // administrator's row must leave the board.
                    Choose(board.cbUserType, board.cbUserType.Items.Cast<Item>().ToList().FindIndex(i => Convert.ToInt32(i.Tag) == (int)UserTypes.Professional));
                    Assert.True(RowsLoaded(board));
                    Assert.Null(BoardUser(ProgramShell.UserName));
                    Choose(board.cbFilter, board.cbFilter.Items.Cast<Item>().ToList().FindIndex(i => i.ToString() == "No groups"));
                    // With the no-group filter chosen, the group tab "Everyone" must disappear.
                    Assert.DoesNotContain(board.TCBoard.TabPages.Cast<TabPage>(), tab => tab.Text == "Everyone");

                    // The board's lists loaded again, as a change of the settings does.
                    board.Init();
                    Assert.True(ProgramShell.WaitFor(() => board.DataStatus == AsyncLoadDataStatus.Loaded, 30));
                    // After the board's lists are loaded again, the saved filter must still be the
                    // one chosen.
                    Assert.Equal("No groups", board.cbFilter.Text);
                }
                finally
                {
                    // The filter is reset before the user type, so the board ends unfiltered
                    // whatever assertion failed.
                    Choose(board.cbFilter, 0);
                    Choose(board.cbUserType, 0);
                }
            });
        }

        [Fact]
        public void SearchPaneIsShownAgainAfterTheResourcesView()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                BoardUC board = EIOBoardData.BoardUC;
                // The Resources view, as the README's SQL turns it on.
                Execute("UPDATE OrganizationSettings SET ShowResourcesTab = 1 WHERE OrganizationSys = @p0", EIOBoardData.DABoard.CurrentUser.OrganizationSys);
                EIOBoardData.DABoard.RefreshCache();
                // The search pane is made visible first, so the collapse checked below can only
                // come from choosing Resources.
                if (board.splitContainer.Panel1Collapsed)
                    board.ShowSearchPane(true);

                board.TCView.SelectedTab = board.TCView.TabPages.Cast<TabPage>().First(tab => tab.Text == "Resources");
                Assert.True(board.splitContainer.Panel1Collapsed);
                board.TCView.SelectedIndex = 0;
                // Choosing the first view again must bring the search pane back.
                Assert.False(board.splitContainer.Panel1Collapsed);
            });
        }

        [Fact]
        public void TwoPatientsShowAsTwoRowsWithTheirOwnNames()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                string[] names = { "Quentin Patient", "Paula Patient" };
                // Two patients sharing a last name are stored the same way, so the test can tell
                // whether each row shows its own first name.
                foreach (string name in names)
                {
                    // As Add Patient stores a new patient: a contact without a login.
                    EIOBoardData.DABoard.InsertUpdateUser(new ArrayList<Item>
                    {
                        new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys), new Item("FirstName", name.Split(' ')[0]),
                        new Item("LastName", "Patient"), new Item("UserTypeSys", (int)UserTypes.Patient), new Item("IsContact", true)
                    });
                }
                DataGridView grid = (DataGridView)Find(ProgramShell.MainForm, "dgvUserStatuses");
                // The names are read from the Name column, kept only if they are one of the two
                // stored names, and sorted. Two equal names would still count as two.
                Func<string[]> shown = () => grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>())
                    .Where(c => c.OwningColumn.HeaderText == "Name").Select(c => Convert.ToString(c.Value)).Where(names.Contains).OrderBy(n => n).ToArray();
                Assert.True(ProgramShell.WaitFor(() =>
                {
                    EIOBoardData.BoardUC.RefreshGrid(true);
                    return shown().Length == 2;
                }));

                // The board's rows as a refresh merges the loaded people into them.
                EIOBoardData.BoardUC.RefreshGrid(false);
                // After a non-forced refresh merges the loaded people into the existing rows, the
                // two names must still differ and match the stored ones.
                Assert.Equal(names.OrderBy(n => n), shown());
            });
        }

        [Fact]
        public void CtrlPOnTheBoardPrintsTheStandardView()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                Assert.True(ProgramShell.WaitFor(() => BoardUser(ProgramShell.UserName) != null));
                AdvDataGridView grid = (AdvDataGridView)Find(ProgramShell.MainForm, "dgvUserStatuses");
                // The grid's own print controller is saved, so it can be put back in the finally
                // block.
                PrintController controller = grid.PrintDocument.PrintController;
                int pages = 0;
                // The handler counts the pages printed.
                PrintPageEventHandler counted = (sender, e) => pages++;
                // The pages are counted, not sent to the printer.
                grid.PrintDocument.PrintController = new PreviewPrintController();
                // The counting handler is attached and, in the finally block, detached again, so
                // the grid's print document is left as it was.
                grid.PrintDocument.PrintPage += counted;
                try
                {
                    // The keys let go on the grid, as the board acts on Ctrl+P's release.
                    typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new KeyEventArgs(Keys.Control | Keys.P) });
                    // Releasing Ctrl+P must print exactly one page of the standard view.
                    Assert.Equal(1, pages);
                }
                finally
                {
                    grid.PrintDocument.PrintPage -= counted;
                    grid.PrintDocument.PrintController = controller;
                }
            });
        }

        [Fact]
        public void FutureStatusThatIsDueTakesEffectOnTheBoard()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                DABoard board = EIOBoardData.DABoard;
                Func<UserInfo> me = () =>
                {
                    // Each call reloads the current statuses from the server before reading, so
                    // polling sees the change once it happens.
                    DACurrentStatus.CurrentObject.Reload(board);
                    return DAUser.CurrentObject.FindByContactSys(board.CurrentUser.ContactSys);
                };
                BDStatus status = DAStatus.FilterList().First(s => s.StatusSys != me().StatusSys);
                // The status is set to start two seconds ahead, so it is still in the future when
                // stored and becomes due within the wait.
                board.SetFutureStatus(new ArrayList<Item>
                {
                    new Item("ContactSys", board.CurrentUser.ContactSys), new Item("UserSys", board.CurrentUser.UserSys),
                    new Item("StatusSys", status.StatusSys), new Item("StartDate", DateTime.Now.AddSeconds(2)), new Item("Comment", "Due")
                });
                Assert.True(ProgramShell.WaitFor(() => me().StatusSys == status.StatusSys));
                // The comment stored with the future status must come with it when it takes
                // effect.
                Assert.Equal("Due", me().Comment);
            });
        }

        [Fact]
        public void SettingsSavedAreReadBackAfterANewLogin()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                // If the interval is already 45 it becomes 50, otherwise 45. The value saved
                // therefore always differs from the stored one, so the read-back proves a write.
                int interval = EIOBoardData.DASettings.RefreshInterval == 45 ? 50 : 45;
                SettingsManager.SetUserSettingValueEx(SettingTypes.BoardRefreshInterval, interval);
                SettingsManager.SaveUserSettings();

                LogOut();
                // A new log-in reads the settings from the server again. Both the saved interval
                // and the saved user name must survive it.
                ProgramShell.LogIn();
                Assert.Equal(interval, EIOBoardData.DASettings.RefreshInterval);
                Assert.Equal(ProgramShell.UserName, EIOBoardData.DASettings.UserName);
            });
        }

        [Fact]
        public void SettingNotYetStoredStaysWhenTheOrganisationsSettingsAreReadAgain()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                int interval = EIOBoardData.DASettings.RefreshInterval == 45 ? 50 : 45;
                // The value is only set and not saved, so it lives only in memory when the
                // organisation's settings are read again.
                SettingsManager.SetUserSettingValueEx(SettingTypes.BoardRefreshInterval, interval);

                // As the background loader's full pass does.
                DACompanyUserSettings.CurrentObject.Reload(EIOBoardData.DABoard);
                // The reload must not overwrite the user's value that is not yet stored.
                Assert.Equal(interval, EIOBoardData.DASettings.RefreshInterval);
            });
        }

        [Fact]
        public void ToolbarCommandTickedInSettingsIsReadBackFromTheDatabase()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                // The Chat button's current visibility is inverted, so pressing OK always stores a
                // change.
                bool shown = !ToolStripItemClass.GetItem(ToolStripItemType.Chat).VisibleInAllPlaces;
                using (SettingsForm form = new SettingsForm())
                {
                    form.Show();
                    ((CheckBox)Find(form, "tableLayoutPanelToolBar").Controls.Cast<Control>().First(c => c.Text == "Show Chat button")).Checked = shown;
                    ((Button)Find(form, "btnOk")).PerformClick();
                }

                // The settings are read again from the database, so the assertion sees the stored
                // value and not the one in memory.
                SettingsManager.LoadDatabaseSettings();
                Assert.Equal(shown, ToolStripItemClass.GetItem(ToolStripItemType.Chat).VisibleInAllPlaces);
            });
        }

        [Fact]
        public void CheckForUpdateInSettingsSaysTheVersionIsTheLatest()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                using (SettingsForm form = new SettingsForm())
                {
                    form.Show();
                    ((Button)Find(form, "btnCheckForUpdate")).PerformClick();
                }
                // The check for updates must report the running version as the latest.
                Assert.True(ProgramShell.IsMessageShown("You are currently running the latest version"));
            });
        }

        [Fact]
        public void TestConnectionInSettingsReachesTheTypedAddress()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                using (SettingsForm form = new SettingsForm())
                {
                    form.Show();
                    // The address is typed but not saved. The test-connection button must use the
                    // text in the box.
                    Find(form, "tbWebAddress").Text = "localhost";
                    ((Button)Find(form, "btnTestConnection")).PerformClick();
                    Assert.True(ProgramShell.IsMessageShown(Global.MsgConnectionSucceeded));
                    // A name under the .invalid domain never resolves, so the test must report a
                    // failed connection.
                    Find(form, "tbWebAddress").Text = "nohost.invalid";
                    ((Button)Find(form, "btnTestConnection")).PerformClick();
                    Assert.True(ProgramShell.IsMessageShown(Global.ErrConnectionFailed));
                }
                // Testing addresses in the settings must not end the signed-in session.
                Assert.True(EIOBoardData.IsLoggedIn());
            });
        }

        [Fact]
        public void TestAuthenticationInSettingsChecksTheTypedPasswordAndKeepsTheSession()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                // The session number is kept, so the test can show that trying passwords does not
                // open a new session.
                int? session = EIOBoardData.DABoard.SessionSys;
                using (SettingsForm form = new SettingsForm())
                {
                    form.Show();
                    Find(form, "tbPassword").Text = ProgramShell.Password;
                    ((Button)Find(form, "btnTestAuthentication")).PerformClick();
                    Assert.True(ProgramShell.IsMessageShown(Global.MsgAuthenticationSucceeded));
                    Find(form, "tbPassword").Text = "wrong";
                    ((Button)Find(form, "btnTestAuthentication")).PerformClick();
                    Assert.True(ProgramShell.IsMessageShown(Global.ErrAuthenticationFailed));
                }
                Assert.True(EIOBoardData.IsLoggedIn());
                // After a right and a wrong password, the session is still open and is the same
                // one.
                Assert.Equal(session, EIOBoardData.DABoard.SessionSys);
            });
        }

        [Fact]
        public void SuppressMessagesInSettingsIsNotCoveredByTheBoxBesideIt()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                using (SettingsForm form = new SettingsForm())
                {
                    form.Show();
                    // The check is only on layout: the two check boxes' bounds must not overlap.
                    Assert.False(Find(form, "chkAutoOpenStatusPane").Bounds.IntersectsWith(Find(form, "chkSuppressMessages").Bounds));
                }
            });
        }

        [Fact]
        public void PlaySoundInEachAlertBoxIsNotCoveredAndItsBrowsePicksAFileIntoItsOwnSoundBox()
        {
            // The three kinds of alert share the same set of controls, named by these words.
            string[] alerts = { "Status", "Guest", "Note" };
            // The time stamp makes the sound file names unique to the run, so an earlier run's
            // stored path cannot pass the read-back.
            string stamp = DateTime.Now.ToString("HHmmssfff");
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                using (SettingsForm form = new SettingsForm())
                {
                    form.Show();
                    ((TabControl)Find(form, "tabControl1")).SelectedTab = (TabPage)Find(form, "tpAlerts");
                    foreach (string alert in alerts)
                    {
                        Control sound = Find(form, "chkPopupsPlaySoundOn" + alert + "Alert");
                        Assert.False(Find(form, "chkPopupsDefaultSendTextMessageOn" + alert + "Alert").Bounds.IntersectsWith(sound.Bounds), alert);
                        // The box's right edge, placed within its parent, must fit inside the
                        // Alerts page less the width of a vertical scroll bar, so it is not
                        // clipped.
                        Assert.True(sound.Parent.Left + sound.Right <= Find(form, "tpAlerts").ClientSize.Width - SystemInformation.VerticalScrollBarWidth, alert);
                        string file = Path.Combine(Path.GetTempPath(), alert + stamp + ".wav");
                        // An empty file is written, so the file dialog is given a path that
                        // exists.
                        File.WriteAllBytes(file, new byte[0]);
                        // Clicking Browse blocks until the modal dialog closes. This Windows Forms
                        // timer ticks on the UI thread in the dialog's message loop, so it can
                        // fill in and accept the dialog from within.
                        using (Timer pick = new Timer { Interval = 500 })
                        {
                            // The file dialog, once open, is given the file in its name box and its Open is clicked.
                            pick.Tick += delegate
                            {
                                pick.Stop();
                                // The dialog is taken to be the last open form. Its focused
                                // control gets the path, and its accept button is clicked.
                                Form dialog = Application.OpenForms.Cast<Form>().Last();
                                dialog.ActiveControl.Text = file;
                                ((Button)dialog.AcceptButton).PerformClick();
                            };
                            pick.Start();
                            ((Button)Find(form, "btnBrowse" + alert + "AlertSound")).PerformClick();
                        }
                        // Each Browse button must put the chosen path into its own alert's sound
                        // box and not into another.
                        Assert.Equal(file, Find(form, "tb" + alert + "AlertSound").Text);
                    }
                    ((Button)Find(form, "btnOk")).PerformClick();
                }
                // The settings are read back from the database, then a new form is opened, so the
                // boxes show the stored paths.
                SettingsManager.LoadDatabaseSettings();
                using (SettingsForm form = new SettingsForm())
                {
                    form.Show();
                    Assert.All(alerts, alert => Assert.Equal(Path.Combine(Path.GetTempPath(), alert + stamp + ".wav"), Find(form, "tb" + alert + "AlertSound").Text));
                }
            });
        }

        [Fact]
        public void MiniPickedInSettingsBesideStandardIsStoredAndTheBoardOpensInItAfterANewLogin()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                try
                {
                    using (SettingsForm form = new SettingsForm())
                    {
                        form.Show();
                        // The two radio buttons must not overlap before Mini is picked.
                        Assert.False(Find(form, "rbStandard").Bounds.IntersectsWith(Find(form, "rbMini").Bounds));
                        ((RadioButton)Find(form, "rbMini")).PerformClick();
                        ((Button)Find(form, "btnOk")).PerformClick();
                    }
                    LogOut();
                    ProgramShell.LogIn();
                    // The stored view is read as 1 after the new log-in, and the board must open
                    // on the Mini tab.
                    Assert.Equal(1, EIOBoardData.DASettings.SelectedView);
                    Assert.True(ProgramShell.WaitFor(() => EIOBoardData.BoardUC.TCView.SelectedTab?.Text == "Mini", 10));
                }
                finally
                {
                    // Only the board's tab is reset to the first view here.
                    EIOBoardData.BoardUC.TCView.SelectedIndex = 0;
                }
            });
        }

        [Fact]
        public void EachGuestChoiceInSettingsIsSeenAndTheThirdPickedIsReadBack()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                using (SettingsForm form = new SettingsForm())
                {
                    form.Show();
                    Control[] choices = { Find(form, "rbAllGuests"), Find(form, "rbOnlyGuestsWhoAskToSeeMe"), Find(form, "rbOnlyIfGroupManager") };
                    for (int i = 0; i < choices.Length; i++)
                    {
                        // Each choice's right edge must fit the Alerts page less a scroll bar's
                        // width; its text names it in a failure.
                        Assert.True(choices[i].Parent.Left + choices[i].Right <= Find(form, "tpAlerts").ClientSize.Width - SystemInformation.VerticalScrollBarWidth, choices[i].Text);
                        // Each choice is compared with the next, and the modulo wraps the last
                        // back to the first. With three choices, that checks the pairs 0-1, 1-2
                        // and 2-0.
                        Assert.False(choices[i].Bounds.IntersectsWith(choices[(i + 1) % choices.Length].Bounds), choices[i].Text);
                    }
                    ((RadioButton)choices[1]).PerformClick();
                    ((Button)Find(form, "btnOk")).PerformClick();
                }
                using (SettingsForm form = new SettingsForm())
                {
                    form.Show();
                    // A new form must show the choice clicked before OK as checked.
                    Assert.True(((RadioButton)Find(form, "rbOnlyGuestsWhoAskToSeeMe")).Checked);
                }
            });
        }

        [Fact]
        public void DoNotPromptForUpgradesTickedInSettingsIsStoredAndReadBackAndUntickedAgain()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                // Ticking and then unticking checks that both values are stored and read back, and
                // the setting ends unticked.
                foreach (bool ticked in new[] { true, false })
                {
                    using (SettingsForm form = new SettingsForm())
                    {
                        form.Show();
                        ((CheckBox)Find(form, "chkDoNotPromptForUpgrade")).Checked = ticked;
                        ((Button)Find(form, "btnOk")).PerformClick();
                    }
                    SettingsManager.LoadDatabaseSettings();
                    // The stored value is checked in the settings and then again in a new form.
                    Assert.Equal(ticked, EIOBoardData.DASettings.DoNotPromptforUpgradesonStartup);
                    using (SettingsForm form = new SettingsForm())
                    {
                        form.Show();
                        Assert.Equal(ticked, ((CheckBox)Find(form, "chkDoNotPromptForUpgrade")).Checked);
                    }
                }
            });
        }

        [Fact]
        public void DeleteCacheInSettingsEmptiesThePicturesKeptAndTheBoardReadsAStatusChangedElsewhere()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                Assert.True(ProgramShell.WaitFor(() => BoardUser(ProgramShell.UserName) != null));
                // The loads the log-in opened the board with are let end, and the board's own refresh is not due.
                ProgramShell.WaitFor(() => false, 3);
                // The board's own timed refresh is pushed far off, so only Delete Cache can make
                // the board read the changed status.
                EIOBoardData.ManagerThread.RefreshGridTime = 600;
                UserInfo me = BoardUser(ProgramShell.UserName);
                BDStatus status = DAStatus.FilterList().First(s => s.StatusSys != me.StatusSys);
                // A picture is put in the cache, so the deletion can be shown to empty it.
                DAUser.CurrentObject.SavePictureToCache("kept.png", new Bitmap(24, 24));
                // Another user's program sets the status on the server.
                Execute("UPDATE CurrentStatus SET StatusSys = @p0 WHERE ContactSys = @p1", status.StatusSys, me.ContactSys);
                using (SettingsForm form = new SettingsForm())
                {
                    form.Show();
                    ((Button)Find(form, "btnDeleteCache")).PerformClick();
                }
                Assert.Null(DAUser.CurrentObject.GetCachePicture("kept.png"));
                // Within a limit of 10, the board must show the status that was set on the server.
                Assert.True(ProgramShell.WaitFor(() => BoardUser(ProgramShell.UserName)?.StatusSys == status.StatusSys, 10));
            });
        }

        [Fact]
        public void DefaultStatusesPromptAndTimeoutBoxesEnableTheirDependantsAndAreReadBack()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                try
                {
                    using (SettingsForm form = new SettingsForm())
                    {
                        form.Show();
                        ((TabControl)Find(form, "tabControl1")).SelectedTab = (TabPage)Find(form, "tpDefaultStatuses");
                        Control telephone = Find(form, "gbTelephoneIntegration");
                        // Nothing in the group covers its title.
                        Assert.All(telephone.Controls.Cast<Control>(), c => Assert.True(c.Top >= telephone.Font.Height, c.Name));
                        ((CheckBox)Find(form, "cbDefOnCall")).Checked = true;
                        ((CheckBox)Find(form, "cbOnCallUpdateStatus")).Checked = true;
                        ((CheckBox)Find(form, "chkTimeoutToAcceptNewStatusChange")).Checked = true;
                        // Ticking the timeout box must enable both its number box and the accept
                        // box.
                        Assert.True(Find(form, "tbTimeoutToAcceptNewStatusChange").Enabled);
                        Assert.True(Find(form, "chkAcceptNewStatusChange").Enabled);
                        ((Button)Find(form, "btnOk")).PerformClick();
                    }

                    SettingsManager.LoadDatabaseSettings();
                    using (SettingsForm form = new SettingsForm())
                    {
                        form.Show();
                        ((TabControl)Find(form, "tabControl1")).SelectedTab = (TabPage)Find(form, "tpDefaultStatuses");
                        Assert.True(((CheckBox)Find(form, "cbOnCallUpdateStatus")).Checked);
                        Assert.True(((CheckBox)Find(form, "chkTimeoutToAcceptNewStatusChange")).Checked);
                        Assert.True(Find(form, "tbTimeoutToAcceptNewStatusChange").Enabled);
                    }
                }
                finally
                {
                    // The three flags are turned off in memory, whatever the test reached.
                    EIOBoardData.DASettings.IsDefOnCallStatus = EIOBoardData.DASettings.ShowUpdateStatusOnCall = EIOBoardData.DASettings.EnableTimeoutToAcceptNewStatusChange = false;
                }
            });
        }

        [Fact]
        public void SettingsShowsTheSavedButtonTypesAndPreviousStatusAndOkKeepsThem()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                IDASettings settings = EIOBoardData.DASettings;
                // The four button types are read each time the function is called, so values
                // before and after the save can be compared.
                Func<int[]> types = () => new[] { settings.Button1Type, settings.Button2Type, settings.Button3Type, settings.Button4Type };
                int[] saved = types();
                // -1 is the finish-call choice that the form must show as the previous status.
                settings.DefFinishCallStatus = -1;
                settings.RoundReturnTimeToNextHalfHour = false;
                try
                {
                    using (SettingsForm form = new SettingsForm())
                    {
                        form.Show();
                        // Each of the four button-type lists must open on the stored type, read
                        // from the chosen item's tag.
                        Assert.Equal(saved, Enumerable.Range(1, 4).Select(n => Convert.ToInt32(((AdvComboBox)Find(form, "cmbButton" + n + "Type")).SelectedItemTag)));
                        Assert.Equal(Global.PreviousStatusStr, ((AdvComboBox)Find(form, "combFinishCall")).SelectedItemName);
                        ((CheckBox)Find(form, "chkRoundReturnTimeToNextHalfHour")).Checked = true;
                        ((Button)Find(form, "btnOk")).PerformClick();
                    }

                    SettingsManager.LoadDatabaseSettings();
                    // Pressing OK must store the round-up tick and leave the button types and the
                    // previous-status choice as they were.
                    Assert.Equal(saved, types());
                    Assert.Equal(-1, settings.DefFinishCallStatus);
                    Assert.True(settings.RoundReturnTimeToNextHalfHour);
                }
                finally
                {
                    settings.RoundReturnTimeToNextHalfHour = false;
                    // The finally block turns rounding off again and saves, so the stored settings
                    // do not keep the tick.
                    SettingsManager.SaveUserSettings();
                }
            });
        }

        [Fact]
        public void NumberBoxesKeepAValueTypedWithOneKey()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                IDASettings settings = EIOBoardData.DASettings;
                // The three values are kept, so the finally block can restore them.
                int amount = settings.Button4Amount, timeout = settings.TimeoutToAcceptNewStatusChange;
                float fontSize = settings.BoardFontSize;
                // The starting values give each box a value that one typed digit can replace.
                settings.Button4Amount = 1;
                settings.TimeoutToAcceptNewStatusChange = 10;
                settings.BoardFontSize = 8.25f;
                try
                {
                    using (SettingsForm form = new SettingsForm())
                    {
                        form.Show();
                        ((CheckBox)Find(form, "chkTimeoutToAcceptNewStatusChange")).Checked = true;
                        // Each box's text selected and one digit typed over it, as Ctrl+A and a key do.
                        foreach (KeyValuePair<string, string> typed in new Dictionary<string, string> { { "txtbutton4num", "2" }, { "tbTimeoutToAcceptNewStatusChange", "5" }, { "tbBoardFontSize", "5" } })
                        {
                            NumericUpDown box = (NumericUpDown)Find(form, typed.Key);
                            // A NumericUpDown holds a text box. Its text is selected and replaced,
                            // as Ctrl+A and a key press would do.
                            TextBoxBase text = box.Controls.OfType<TextBoxBase>().Single();
                            text.SelectAll();
                            text.SelectedText = typed.Value;
                            // The box must show the digit typed before OK is pressed.
                            Assert.Equal(typed.Value, box.Text);
                        }
                        ((Button)Find(form, "btnOk")).PerformClick();
                    }

                    SettingsManager.LoadDatabaseSettings();
                    Assert.Equal(2, settings.Button4Amount);
                    // The digits typed must be stored: 1 becomes 2 and 10 becomes 5.
                    Assert.Equal(5, settings.TimeoutToAcceptNewStatusChange);
                    // The font size typed below the box's least, 6, is kept at it, as the box's own check keeps it.
                    Assert.Equal(6f, settings.BoardFontSize);
                    using (SettingsForm form = new SettingsForm())
                    {
                        form.Show();
                        Assert.Equal(2, ((NumericUpDown)Find(form, "txtbutton4num")).Value);
                        Assert.Equal(5, ((NumericUpDown)Find(form, "tbTimeoutToAcceptNewStatusChange")).Value);
                        // A new form must show the stored values, the font size held at 6.
                        Assert.Equal(6, ((NumericUpDown)Find(form, "tbBoardFontSize")).Value);
                    }
                }
                finally
                {
                    settings.Button4Amount = amount;
                    settings.TimeoutToAcceptNewStatusChange = timeout;
                    settings.BoardFontSize = fontSize;
                    // The timeout flag ticked in the form is turned off again with the restored
                    // values before they are saved.
                    settings.EnableTimeoutToAcceptNewStatusChange = false;
                    SettingsManager.SaveUserSettings();
                }
            });
        }

        [Fact]
        public void SettingsOkStoresOnlyTheChangedSettingSoADeployedButtonTimeStillReachesTheUser()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                int contact = EIOBoardData.DABoard.CurrentUser.ContactSys, organization = EIOBoardData.DABoard.CurrentUser.OrganizationSys;
                // A fresh user: no value of his own but what the board keeps (its columns' layout).
                Execute("DELETE FROM UserSetting WHERE ContactSys = @p0", contact);
                SettingsManager.LoadDatabaseSettings();
                SettingsManager.SaveUserSettings();
                // Each of the user's stored rows is read as "type=value", with a null value read
                // as empty.
                Func<string[]> stored = () =>
                {
                    using (MySqlConnection connection = new MySqlConnection(EIOBoardData.DABoard.ConnectionString))
                    using (MySqlCommand command = new MySqlCommand("SELECT CONCAT(SettingType, '=', IFNULL(SettingValue, '')) FROM UserSetting WHERE ContactSys = @contact", connection))
                    {
                        command.Parameters.AddWithValue("@contact", contact);
                        connection.Open();
                        List<string> rows = new List<string>();
                        using (MySqlDataReader reader = command.ExecuteReader())
                            while (reader.Read())
                                rows.Add(reader.GetString(0));
                        return rows.ToArray();
                    }
                };
                string[] before = stored();
                // The organisation's record for Button 1's time is looked up, so it can be
                // deployed and then deleted in the finally block.
                ISettingItemDB time = SettingItemDB.Create(EIOBoardData.DABoard.GetOrganizationUserSettings(organization, null)).Single(s => s.SettingType == SettingTypes.Button1UpdateTimeAt);
                try
                {
                    using (SettingsForm form = new SettingsForm())
                    {
                        form.Show();
                        // A command that is not on the toolbar shown (in More).
                        CheckBox show = Find(form, "tableLayoutPanelToolBar").Controls.OfType<CheckBox>().First(c => c.Text.StartsWith("Show ") && c.Enabled && !c.Checked && !((ToolStripItemClass)c.Tag).Visible);
                        show.Checked = true;
                        ((Button)Find(form, "btnOk")).PerformClick();
                    }
                    // Rows that are new or differ from before are cut to their type and "=".
                    // Exactly one must remain, the toolbar-visibility setting, so OK did not store
                    // the other settings as well.
                    Assert.Equal(new[] { (int)SettingTypes.ToolbarButtonsCompletelyVisible + "=" }, stored().Except(before).Select(row => row.Substring(0, row.IndexOf('=') + 1)));

                    // Administration deploys Button 1's time.
                    time.OrganizationUserSettingValueEx = TimeSpan.FromHours(9);
                    EIOBoardData.DABoard.InsertUpdateOrganizationUserSetting(organization, null, new[] { time });
                    SettingsManager.LoadDatabaseSettings();
                    // The user has no stored row of their own for Button 1's time, so the time the
                    // organisation deploys must reach them after the settings are reloaded.
                    Assert.Equal(TimeSpan.FromHours(9), EIOBoardData.DASettings.Button1Time.TimeOfDay);
                }
                finally
                {
                    EIOBoardData.DABoard.DeleteOrganizationUserSetting(organization, null, new[] { time });
                    // The finally block removes the deployed time and the user's rows, then
                    // reloads, so later tests read the defaults.
                    Execute("DELETE FROM UserSetting WHERE ContactSys = @p0", contact);
                    SettingsManager.LoadDatabaseSettings();
                }
            });
        }

        [Fact]
        public void RowMenusUpdateStatusHasTheSeededQuickButtonsWhoseReturnIsRoundedToTheHalfHourWhenAsked()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                Assert.True(ProgramShell.WaitFor(() => BoardUser(ProgramShell.UserName) != null));
                // Rounding is turned on in memory only, then off again in the finally block.
                EIOBoardData.DASettings.RoundReturnTimeToNextHalfHour = true;
                RightClickRow(ProgramShell.UserName).Items["OtherStatusToolStripMenuItem1"].PerformClick();
                using (StatusForm form = Application.OpenForms.OfType<StatusForm>().Single())
                {
                    try
                    {
                        ListBox list = (ListBox)Find(form, "lbStatuses");
                        // A status other than In is chosen, so the form offers a return time.
                        list.SelectedItem = list.Items.Cast<BDStatus>().First(s => s.StatusSys != EIOBoardData.DABoard.InStatusSys);
                        ((CheckBox)Find(form, "chkReturning")).Checked = true;
                        Button[] buttons = Find(form, "flpQuickReturn").Controls.OfType<Button>().ToArray();
                        // The quick-return buttons must be the four seeded ones, in this order.
                        Assert.Equal(new[] { "+15 minutes", "+30 minutes", "+1 hour", "+1 day" }, buttons.Select(b => b.Text));
                        DateTime from = DateTime.Now;
                        buttons[0].PerformClick();
                        // The return time is built from the date of one picker and the time of day
                        // of the other.
                        DateTime returning = ((DateTimePicker)Find(form, "dtpReturnDate")).Value.Date.Add(((DateTimePicker)Find(form, "dtpReturnTime")).Value.TimeOfDay);
                        // The return must fall on a whole half hour: its ticks must be a multiple
                        // of 30 minutes.
                        Assert.Equal(0, returning.Ticks % TimeSpan.FromMinutes(30).Ticks);
                        // Adding 15 minutes and rounding up to the next half hour lands between 15
                        // and 45 minutes from now. For example, at 10:07 adding 15 gives 10:22,
                        // which rounds to 10:30, 23 minutes later.
                        Assert.InRange(returning, from.AddMinutes(15), from.AddMinutes(45));
                    }
                    finally
                    {
                        EIOBoardData.DASettings.RoundReturnTimeToNextHalfHour = false;
                    }
                }
            });
        }

        [Fact]
        public void LogOnPromptTimesOutAsOkWhenTheNewStatusIsAcceptedElseAsCancelAndAFormOpenedByHandDoesNot()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                IDASettings settings = EIOBoardData.DASettings;
                Func<int> status = () =>
                {
                    DACurrentStatus.CurrentObject.Reload(EIOBoardData.DABoard);
                    return DAUser.CurrentObject.FindByContactSys(EIOBoardData.DABoard.CurrentUser.ContactSys).StatusSys;
                };
                try
                {
                    // The first pass accepts the new status on timeout and the second does not, so
                    // both outcomes of the same prompt are checked.
                    foreach (bool accept in new[] { true, false })
                    {
                        int before = status();
                        // Neither the status before nor the one a log-off may set.
                        BDStatus logOn = DAStatus.FilterList().First(s => s.StatusSys != before && s.StatusSys != EIOBoardData.DABoard.OutStatusSys && s.StatusSys != EIOBoardData.DABoard.InStatusSys && !s.RequireComment && !s.RequireReturnTime);
                        // These settings make the log-in open the status form with a default
                        // status and a five-unit timeout. They are saved before the new log-in, so
                        // it reads them from the server.
                        settings.IsDefLoginStatus = settings.ShowUpdateStatusInLogin = settings.EnableTimeoutToAcceptNewStatusChange = true;
                        settings.DefLoginStatus = logOn.StatusSys;
                        settings.TimeoutToAcceptNewStatusChange = 5;
                        settings.AcceptNewStatusChange = accept;
                        SettingsManager.SaveUserSettings();
                        LogOut();
                        ProgramShell.LogIn();
                        // The log-in's status form has the title "Update Status - Log on". It must
                        // appear and then close by itself.
                        Assert.True(ProgramShell.WaitFor(() => Application.OpenForms.OfType<StatusForm>().Any(f => f.Text == "Update Status - Log on"), 20));
                        Assert.True(ProgramShell.WaitFor(() => !Application.OpenForms.OfType<StatusForm>().Any(), 20));
                        // After it closes, the status equals the log-on status exactly when the
                        // timeout accepts it.
                        Assert.True(ProgramShell.WaitFor(() => (status() == logOn.StatusSys) == accept, 20));
                    }

                    Assert.True(ProgramShell.WaitFor(() => BoardUser(ProgramShell.UserName) != null));
                    RightClickRow(ProgramShell.UserName).Items["OtherStatusToolStripMenuItem1"].PerformClick();
                    // A status form opened from the row menu must still be open after a limit of
                    // 7, longer than the five-unit timeout.
                    using (StatusForm form = Application.OpenForms.OfType<StatusForm>().Single())
                        Assert.False(ProgramShell.WaitFor(() => form.IsDisposed, 7));
                }
                finally
                {
                    // The log-on prompt and its timeout are turned off and saved, so later log-ins
                    // open no status form.
                    settings.IsDefLoginStatus = settings.ShowUpdateStatusInLogin = settings.EnableTimeoutToAcceptNewStatusChange = false;
                    SettingsManager.SaveUserSettings();
                }
            });
        }

        [Fact]
        public void LoginDialogKeepsItsChoicesAndGivesTheBoardBack()
        {
            ProgramShell.Run(() =>
            {
                LogOut();
                EIOBoardData.DASettings.AutoLogin = false;
                BackgroundWorker worker = null;
                // OpenLoginForm(true) blocks while the dialog is open. This Windows Forms timer
                // ticks on the UI thread in the dialog's loop, so it can fill in the dialog and
                // press Log On.
                Timer logOn = new Timer { Interval = 500 };
                logOn.Tick += (sender, e) =>
                {
                    logOn.Stop();
                    LoginUC login = (LoginUC)Find(EIOBoardData.LoginForm, "lgnUC");
                    // The dialog's private log-in worker is read through reflection, so the test
                    // can wait for it to finish.
                    worker = (BackgroundWorker)typeof(LoginUC).GetField("bwLogin", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(login);
                    login.Password = ProgramShell.Password;
                    // Ticking automatic log-in in the dialog must be saved, and the assertion
                    // below checks it.
                    login.AutoLogin = true;
                    ((Button)Find(EIOBoardData.LoginForm, "btnLogOn")).PerformClick();
                };
                logOn.Start();
                EIOBoardData.OpenLoginForm(true);
                // The dialog's logon may still hold the logon lock: it is let end before the next test.
                Assert.True(ProgramShell.WaitFor(() => !worker.IsBusy));

                Assert.True(EIOBoardData.IsLoggedIn());
                Assert.True(EIOBoardData.DASettings.AutoLogin);
                // Once the dialog has logged in, the main form must be enabled again.
                Assert.True(ProgramShell.MainForm.Enabled);
            });
        }

        [Fact]
        public void EndedTrialIsRefusedWithTheOrganisationsExpiryDate()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                int organizationSys = EIOBoardData.DABoard.CurrentUser.OrganizationSys;
                // The trial is set to have ended three days ago.
                DateTime ended = DateTime.Today.AddDays(-3);
                // As for the wrong password: no automatic log-in of the saved user amid these log-ins.
                EIOBoardData.DASettings.AutoLogin = false;
                try
                {
                    LogOut();
                    SetExpirationDate(organizationSys, ended);
                    EIOBoardData.LogonCore(ProgramShell.UserName, ProgramShell.Password, false, false);
                    // The refused log-in shows an OrgLicenseForm and not a message box, so the
                    // test waits for that form to open.
                    Assert.True(ProgramShell.WaitFor(() => Application.OpenForms.OfType<OrgLicenseForm>().Any(), 20));
                    OrgLicenseForm form = Application.OpenForms.OfType<OrgLicenseForm>().First();
                    form.Close();
                    // The message must give the expiry date in the current culture's short date
                    // format.
                    Assert.Contains(string.Format("expired on {0:d}", ended), form.Message);
                    Assert.False(EIOBoardData.IsLoggedIn());
                }
                finally
                {
                    // The trial is renewed for 30 days from now, so later log-ins succeed.
                    SetExpirationDate(organizationSys, DateTime.Now.AddDays(30));
                    EIOBoardData.DASettings.AutoLogin = true;
                }
            });
        }

        [Fact]
        public void WindowsAuthenticationLogsInTheWindowsAccountsUserOfACustomerHostedOrganisationOnly()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                int organizationSys = EIOBoardData.DABoard.CurrentUser.OrganizationSys;
                // As for the wrong password: no automatic log-in of the saved user amid these log-ins.
                EIOBoardData.DASettings.AutoLogin = false;
                try
                {
                    LogOut();
                    // The third argument asks for Windows authentication. An organisation that is
                    // not customer-hosted must be refused with its message.
                    EIOBoardData.LogonCore(null, null, true, false);
                    Assert.True(ProgramShell.WaitFor(() => ProgramShell.IsMessageShown("Windows Authentication is not available for Cloud Customers."), 20));
                    Assert.False(EIOBoardData.IsLoggedIn());

                    // The organisation customer-hosted, its administrator named as the Windows account.
                    Execute("UPDATE Organization SET Intranet = 1 WHERE OrganizationSys = @p0; UPDATE Users SET UserName = @p1 WHERE UserName = @p2",
                        organizationSys, SystemInformation.UserName, ProgramShell.UserName);
                    EIOBoardData.LogonCore(null, null, true, false);
                    Assert.True(EIOBoardData.IsLoggedIn());
                    // The user logged in must belong to the organisation that the shell created.
                    Assert.Equal(ProgramShell.Company, EIOBoardData.DABoard.CurrentUser.OrgName);
                }
                finally
                {
                    LogOut();
                    // The parameters are used the other way round here: the user named as the
                    // Windows account gets the shell's user name back, and Intranet is cleared.
                    Execute("UPDATE Organization SET Intranet = 0 WHERE OrganizationSys = @p0; UPDATE Users SET UserName = @p2 WHERE UserName = @p1",
                        organizationSys, SystemInformation.UserName, ProgramShell.UserName);
                    EIOBoardData.DASettings.AutoLogin = true;
                    // After the revert, the administrator logs in again, so the next test starts
                    // signed in.
                    ProgramShell.LogIn();
                }
            });
        }

        /// <summary>
        /// Runs SQL on the server with the values given as @p0, @p1…
        /// </summary>
        private static void Execute(string sql, params object[] values)
        {
            // Each call opens its own connection with the program's connection string and closes
            // it afterwards, so it does not touch the program's open connections.
            using (MySqlConnection connection = new MySqlConnection(EIOBoardData.DABoard.ConnectionString))
            using (MySqlCommand command = new MySqlCommand(sql, connection))
            {
                // The values are bound in order as @p0, @p1 and so on, so the SQL has to name them
                // that way.
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Ties the administrator to an Azure AD account id, or (null) to none, as the README's SQL does.
        /// </summary>
        private static void TieAzureAdAccount(string accountId)
        {
            // A null accountId is passed as the parameter value to clear the column.
            using (MySqlConnection connection = new MySqlConnection(EIOBoardData.DABoard.ConnectionString))
            using (MySqlCommand command = new MySqlCommand("UPDATE Users SET AzureAdUniqueId = @accountId WHERE UserName = @userName", connection))
            {
                command.Parameters.AddWithValue("@accountId", accountId);
                command.Parameters.AddWithValue("@userName", ProgramShell.UserName);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Ends or renews the organisation's trial on the server (the date its sign-up set).
        /// </summary>
        private static void SetExpirationDate(int organizationSys, DateTime date)
        {
            using (MySqlConnection connection = new MySqlConnection(EIOBoardData.DABoard.ConnectionString))
            using (MySqlCommand command = new MySqlCommand("UPDATE Organization SET ExpirationDate = @date WHERE OrganizationSys = @organizationSys", connection))
            {
                command.Parameters.AddWithValue("@date", date);
                command.Parameters.AddWithValue("@organizationSys", organizationSys);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Logs out only if a session is open, then waits until the program reports it is logged
        /// out. It is therefore safe to call either way.
        /// </summary>
        private static void LogOut()
        {
            if (!EIOBoardData.IsLoggedOut())
                EIOBoardData.LogOut(LoggedOutMode.User);
            Assert.True(ProgramShell.WaitFor(EIOBoardData.IsLoggedOut));
        }

        /// <summary>
        /// Right-clicks the person's row on the board and gives the row menu that opens.
        /// </summary>
        private static ContextMenuStrip RightClickRow(string userName)
        {
            // The first visible cell whose Tag holds the person's UserInfo is the one clicked.
            // First throws if the person has no row.
            DataGridView grid = (DataGridView)Find(ProgramShell.MainForm, "dgvUserStatuses");
            DataGridViewCell cell = grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>())
                .First(c => c.Visible && (c.Tag as UserInfo)?.UserName == userName);
            Rectangle bounds = grid.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
            // The mouse pointer is also placed over the cell, so the menu opens where the click
            // happens.
            Cursor.Position = grid.PointToScreen(new Point(bounds.X + 5, bounds.Y + 5));
            // The right button pressed and let go over the cell, as the window system hands them to the grid.
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            // The message's point packs y into the high 16 bits and x into the low ones. For a
            // cell at (40, 100) the click is at (45, 105), giving 105 << 16 | 45.
            IntPtr point = (IntPtr)((bounds.Y + 5) << 16 | (bounds.X + 5));
            // The second argument, 2, marks the right button as held while it is pressed.
            wndProc.Invoke(grid, new object[] { Message.Create(grid.Handle, 0x0204, (IntPtr)2, point) });
            wndProc.Invoke(grid, new object[] { Message.Create(grid.Handle, 0x0205, IntPtr.Zero, point) });

            // The menu that opens is the row's own ContextMenuStrip, so the test waits for it to
            // become visible.
            ContextMenuStrip menu = cell.OwningRow.ContextMenuStrip;
            Assert.True(ProgramShell.WaitFor(() => menu.Visible, 10));
            return menu;
        }

        /// <summary>
        /// Waits until the board's rows being loaded from the server (if any) are loaded and shown.
        /// </summary>
        private static bool RowsLoaded(BoardUC board)
        {
            // The board's private refresh worker is read through reflection. When nothing is
            // loading it is not busy, and the wait ends at once.
            BackgroundWorker refresh = (BackgroundWorker)typeof(BoardUC).GetField("bwRefreshGrid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(board);
            return ProgramShell.WaitFor(() => !refresh.IsBusy);
        }

        /// <summary>
        /// A choice in the list, as the list reports a choice the user made.
        /// </summary>
        private static void Choose(ComboBox list, int index)
        {
            // Setting SelectedIndex from code does not raise SelectionChangeCommitted, so the
            // protected method is invoked to run the board's handler as a user's choice would.
            list.SelectedIndex = index;
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
        }

        private static IEnumerable<UserInfo> BoardUsers()
        {
            // Find with a null name gives the first DataGridView in the main form, the board's
            // grid.
            DataGridView grid = (DataGridView)Find(ProgramShell.MainForm, null);
            // Each cell whose Tag is a UserInfo yields it. A row with several such cells yields
            // its user more than once.
            return grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => c.Tag as UserInfo).Where(u => u != null);
        }

        private static UserInfo BoardUser(string userName)
        {
            // Returns the first entry with that user name, or null when the person has no row.
            return BoardUsers().FirstOrDefault(u => u.UserName == userName);
        }

        /// <summary>
        /// The control of that name, or (name null) the first grid, among the control's children.
        /// </summary>
        private static Control Find(Control parent, string name)
        {
            // The search is depth first: each child is checked, then its own children, before the
            // next sibling. The first match in that order wins, and null means none was found.
            foreach (Control child in parent.Controls)
            {
                if (name == null ? child is DataGridView : child.Name == name)
                    return child;
                Control found = Find(child, name);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
