/*
 * Stores a status change with SetStatus, leaving the cached lists alone, then starts
 * RefreshCacheAsync. The test waits until the DACurrentStatus cache raises DataChanged with the
 * contact shown as Out. A ManualResetEvent carries the result from the handler's thread to the
 * test, and a 20-second timeout fails the test if the refresh never reads the new row.
 */
using System;
using System.Linq;
using System.Threading;
using CydeDor;
using CydeDor.DataAccess;
using HelperLibrary;
using Xunit;

namespace DAEIOBoard.Screens.Tests
{
    /// <summary>
    /// The data layer's background refresh on the program's own board.
    /// </summary>
    [Collection(ScreensCollection.Name)]
    public class BackgroundRefreshTests
    {
        private readonly ScreensFixture fixture;

        public BackgroundRefreshTests(ScreensFixture fixture)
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
                // Changes of other cached types, and refreshes that still show an older status,
                // are ignored, so only a refresh that has read the new row sets the event.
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
                    // Removed in finally so that the handler never outlives the test on the shared
                    // singleton cache.
                    DACurrentStatus.CurrentObject.DataChanged -= handler;
                }
            }
        }
    }
}
