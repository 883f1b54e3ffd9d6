/*
 * Round trips for call history, employee lists, time cards and status alert watches on the shared
 * board. Each test writes through DABoard, reads back through the query a screen uses, and deletes
 * what it wrote. The call history test creates a call, writes it again under the returned key, and
 * then sets its details. It reads the call back by time range and by count before deleting it by
 * key.
 */
using System;
using System.Data;
using System.Linq;
using CydeDor;
using HelperLibrary;
using Xunit;

namespace DAEIOBoard.Screens.Tests
{
    /// <summary>
    /// Call history as ChatClass records a call and CallHistoryViewerUC deletes it, and the
    /// employee lists of ContactSelectionUC.
    /// </summary>
    [Collection(ScreensCollection.Name)]
    public class CallsAndListsTests
    {
        private readonly ScreensFixture fixture;

        public CallsAndListsTests(ScreensFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void CallHistory_RoundTrip()
        {
            DABoard board = fixture.Board;
            // A null key creates the call and returns its key; passing that key back on the next
            // call updates the same row.
            int? call = board.InsertCallHistory(null, fixture.ContactSys, false, "5555550100", "Caller", true, true, "Me", "100", 77, 1, 0, 0, false, true, 1,
                "The user's status is updated on call start event.");
            Assert.True(call.HasValue);
            board.InsertCallHistory(call, fixture.ContactSys, false, "5555550100", "Caller", true, false, "Me", "100", 77, 2, 0, 0, false, true, 2, null);
            // After these updates the call is expected to carry the new details and a
            // CallDuration.
            board.UpdateCallHistory(call.Value, fixture.ContactSys, 3, "Called back");

            CallHistory logged = CallHistory.Create(board.GetCallHistory(fixture.ContactSys, DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1)))
                .Single(x => x.CallHistorySys == call.Value);
            Assert.True(logged.IsInbound);
            Assert.Equal("Called back", logged.Details);
            Assert.NotNull(logged.CallDuration);
            // With a limit of 1, the read returns only the call just made.
            Assert.Equal(call.Value, CallHistory.Create(board.GetCallHistory(fixture.ContactSys, 1)).Single().CallHistorySys);

            // The lookup by key must return no rows once the delete has run.
            board.DeleteCallHistory(true, new ArrayList<int> { call.Value }.ToArray());
            Assert.Empty(board.GetCallHistoryBySys(fixture.ContactSys, null, null, call.Value).Tables[0].Rows);
        }

        [Fact]
        public void EmployeeList_RoundTrip()
        {
            DABoard board = fixture.Board;
            ArrayList<Item> list = new ArrayList<Item> { new Item("OrganizationSys", fixture.OrganizationSys), new Item("ListName", "Weekend staff") };
            // The new list's key is the first column of the first row.
            int listSys = Convert.ToInt32(board.InsertUpdateOrganizationEmployeeLists(list).Tables[0].Rows[0][0]);
            board.InsertOrganizationEmployeeListDetails(new ArrayList<Item> { new Item("OrganizationEmployeeListSys", listSys), new Item("ContactSys", fixture.ContactSys) });

            ArrayList<Item> key = new ArrayList<Item> { new Item("OrganizationEmployeeListSys", listSys) };
            Assert.Equal(new[] { fixture.ContactSys }, board.GetOrganizationEmployeeListDetails(key).Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["ContactSys"])));
            DataSet[] lists = board.GetAllAtOnceOrganizationEmployeeLists_ContactList(fixture.OrganizationSys, null);
            Assert.Contains(lists[0].Tables[0].Rows.Cast<DataRow>(), r => Convert.ToInt32(r["OrganizationEmployeeListSys"]) == listSys && (string)r["ListName"] == "Weekend staff");

            // The details are deleted before the list itself, and both calls take the same key
            // item.
            board.DeleteOrganizationEmployeeListDetails(key);
            board.DeleteOrganizationEmployeeList(key);
            Assert.Empty(board.GetOrganizationEmployeeListDetails(key).Tables[0].Rows);
            Assert.DoesNotContain(board.GetAllAtOnceOrganizationEmployeeLists_ContactList(fixture.OrganizationSys, null)[0].Tables[0].Rows.Cast<DataRow>(),
                r => Convert.ToInt32(r["OrganizationEmployeeListSys"]) == listSys);
        }

        [Fact]
        public void TimeCard_RoundTrip()
        {
            DABoard board = fixture.Board;
            DateTime start = DateTime.Today.AddDays(-14);
            // A one-week card starting two weeks back; start plus 6 days is the EndDate read back.
            DataSet created = board.CreateTimeCard(new ArrayList<Item>
            {
                new Item("OrganizationSys", fixture.OrganizationSys), new Item("ContactSys", fixture.ContactSys), new Item("StartDate", start),
                new Item("EndDate", start.AddDays(6)), new Item("UserSys", fixture.UserSys)
            });
            int timeCard = Convert.ToInt32(created.Tables[0].Rows[0]["TimeCardSys"]);

            // StrContactSys takes the contact key as text.
            DataRow last = board.GetContactLastTimeCard(new ArrayList<Item> { new Item("OrganizationSys", fixture.OrganizationSys), new Item("StrContactSys", fixture.ContactSys.ToString()) })
                .Tables[0].Rows[0];
            Assert.Equal(timeCard, Convert.ToInt32(last["TimeCardSys"]));
            Assert.Equal(start.AddDays(6), Convert.ToDateTime(last["EndDate"]));
            // CreatedByName is the fixture's full name, because the card was created under the
            // fixture user.
            Assert.Equal(fixture.FullName, last["CreatedByName"]);

            board.TimeCardDelete(new ArrayList<Item> { new Item("lngTimeCardSys", timeCard), new Item("lngUserSys", fixture.UserSys) });
            // Whatever this search returns must not include the deleted card.
            ArrayList<Item> search = new ArrayList<Item>
            {
                new Item("OrganizationSys", fixture.OrganizationSys), new Item("ContactSys", fixture.ContactSys), new Item("TimeCardSys", -1),
                new Item("StartDate", DBNull.Value), new Item("EndDate", DBNull.Value), new Item("MaxRecord", 1)
            };
            Assert.DoesNotContain(board.GetTimeCards(search).Tables[0].Rows.Cast<DataRow>(), r => Convert.ToInt32(r["TimeCardSys"]) == timeCard);
        }

        [Fact]
        public void StatusAlertWatch_RoundTrip()
        {
            DABoard board = fixture.Board;
            // Adds a watch by the contact on its own status; OneTime 1 reads back as true through
            // Convert.ToBoolean.
            ArrayList<Item> watch = new ArrayList<Item>
            {
                new Item("Action", "ADD"), new Item("ContactSys", fixture.ContactSys), new Item("WatchedContactSys", fixture.ContactSys),
                new Item("IgnoreIdle", "0"), new Item("OneTime", 1)
            };
            board.InsertUpdateNotifications(watch);
            ArrayList<Item> mine = new ArrayList<Item> { new Item("ContactSys", fixture.ContactSys) };
            DataRow row = board.GetNotifications(mine).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.True(Convert.ToBoolean(row["OneTime"]));

            // The overload with an empty list of watched contacts clears all of the contact's
            // watches.
            board.InsertUpdateNotifications(fixture.ContactSys, new ArrayList<int>());
            Assert.Empty(board.GetNotifications(mine).Tables[0].Rows);
        }
    }
}
