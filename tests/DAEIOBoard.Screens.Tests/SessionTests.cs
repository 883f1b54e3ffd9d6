using System;
using System.Linq;
using System.Threading;
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using CydeDor.Items;
using CydeDor.Tests;
using GlobalLibrary;
using HelperLibrary;
using Xunit;

namespace DAEIOBoard.Screens.Tests
{
    /// <summary>
    /// The data layer's session jobs on the program's own board: the background refresh, and a
    /// user the administrator adds logging in.
    /// </summary>
    [Collection(ScreensCollection.Name)]
    public class SessionTests
    {
        private readonly ScreensFixture fixture;

        public SessionTests(ScreensFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void StatusChangedElsewhereIsReadByTheBackgroundRefresh()
        {
            DABoard board = fixture.Board;
            // Stored without reloading the lists, as another session's change is.
            ArrayList<Item> a = new ArrayList<Item>();
            a.Add(new Item("ContactSys", board.CurrentUser.ContactSys));
            a.Add(new Item("StatusSys", DAStatus.CurrentObject.ItemByName("Out").StatusSys));
            a.Add(new Item("ReturningDate", null));
            a.Add(new Item("ReturningTime", null));
            a.Add(new Item("Comment", "Gone home"));
            a.Add(new Item("UserSys", board.CurrentUser.UserSys));
            a.Add(new Item("NotificationsWatch", 1));
            a.Add(new Item("SessionSys", board.SessionSys));
            a.Add(new Item("AccountSys", null));
            a.Add(new Item("Idle", false));
            a.Add(new Item("PhoneStatus", null));
            a.Add(new Item("CallHistorySys", null));
            board.SetStatus(a, false);

            using (ManualResetEvent refreshed = new ManualResetEvent(false))
            {
                DelegateBDChanged handler = type =>
                {
                    if (type == typeof(DACurrentStatus) && DACurrentStatus.CurrentObject.List.Single(u => u.ContactSys == board.CurrentUser.ContactSys).Status == "Out")
                        refreshed.Set();
                };
                DACurrentStatus.CurrentObject.DataChanged += handler;
                try
                {
                    board.RefreshCacheAsync();
                    Assert.True(refreshed.WaitOne(TimeSpan.FromSeconds(20)));
                }
                finally
                {
                    DACurrentStatus.CurrentObject.DataChanged -= handler;
                }
            }
        }

        [Fact]
        public void UserTheAdministratorAddsLogsIn()
        {
            DABoard board = fixture.Board;
            string userName = "added" + Guid.NewGuid().ToString("N").Substring(0, 8);
            ArrayList<Item> items = new ArrayList<Item>();
            items.Add(new Item("ContactSys", null));
            items.Add(new Item("UserSys", null));
            items.Add(new Item("OrganizationSys", board.CurrentUser.OrganizationSys));
            items.Add(new Item("UserTypeSys", (int)UserTypes.Staff));
            items.Add(new Item("FirstName", "Bob"));
            items.Add(new Item("LastName", userName));
            items.Add(new Item("UserName", userName));
            items.Add(new Item("Password", ProgramShell.Password));
            items.Add(new Item("ModifiedByUserSys", board.CurrentUser.UserSys));
            int contactSys = Convert.ToInt32(board.AdminInsertUpdateUser(items).Tables[0].Rows[0]["ContactSys"]);
            Assert.Equal("In", DAUser.CurrentObject.FindByContactSys(contactSys).Status);

            ProgramShell.Run(() =>
            {
                try
                {
                    EIOBoardData.LogOut(LoggedOutMode.User);
                    Assert.True(ProgramShell.WaitFor(EIOBoardData.IsLoggedOut));
                    EIOBoardData.LogonCore(userName, ProgramShell.Password, false, false);
                    Assert.True(EIOBoardData.IsLoggedIn());
                    Assert.Equal(contactSys, board.CurrentUser.ContactSys);
                }
                finally
                {
                    EIOBoardData.LogOut(LoggedOutMode.User);
                    ProgramShell.WaitFor(EIOBoardData.IsLoggedOut);
                    EIOBoardData.LogonCore(ProgramShell.UserName, ProgramShell.Password, false, false);
                }
            });
        }
    }
}
