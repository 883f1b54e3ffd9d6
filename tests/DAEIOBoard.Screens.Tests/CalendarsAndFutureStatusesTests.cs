/*
 * Runs calendar and future status round trips on the shared board: create, read back through the
 * screen queries, then delete and check that both the main rows and their dependants are gone. The
 * timed test schedules four future statuses three seconds apart and sleeps past each boundary. At
 * each step it checks that reading the statuses applies the due entries and records every switch
 * in the status history. All scheduled entries are removed in finally, so a failed assertion
 * leaves no schedule behind.
 */
using System;
using System.Data;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using HelperLibrary;
using Xunit;

namespace DAEIOBoard.Screens.Tests
{
    /// <summary>
    /// Calendars as CalendarManagementForm keeps them, and future statuses with their column
    /// values as ScheduleForm and FutureStatusesUC write and read them.
    /// </summary>
    [Collection(ScreensCollection.Name)]
    public class CalendarsAndFutureStatusesTests
    {
        private readonly ScreensFixture fixture;

        public CalendarsAndFutureStatusesTests(ScreensFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void CalendarAndItsPeople_RoundTrip()
        {
            DABoard board = fixture.Board;
            // The trailing 1 keeps the calendar active; the same call with 0 removes it together
            // with its detail rows.
            int calendar = Convert.ToInt32(board.InsertUpdateCalendarHeaders(null, "Team", true, 1).Tables[0].Rows[0]["CalendarHeaderSys"]);
            board.InsertUpdateCalendarDetails(calendar, new ArrayList<int> { fixture.ContactSys });

            CalendarHeaderItem header = CalendarHeaderItem.Create(board.GetCalendarHeaders()).Single(x => x.CalendarHeaderSys == calendar);
            // The true flag is shown as the text "Yes" in Global.
            Assert.Equal("Yes", header.Global);
            Assert.Equal(new[] { fixture.ContactSys }, board.GetCalendarDetails(calendar).Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["ContactSys"])));

            board.InsertUpdateCalendarHeaders(calendar, "Team", true, 0);
            Assert.DoesNotContain(CalendarHeaderItem.Create(board.GetCalendarHeaders()), x => x.CalendarHeaderSys == calendar);
            Assert.Empty(board.GetCalendarDetails(calendar).Tables[0].Rows);
        }

        [Fact]
        public void FutureStatusAndItsColumnValue_RoundTrip()
        {
            DABoard board = fixture.Board;
            int status = Convert.ToInt32(board.AdminGetAvailableStatuses(fixture.OrganizationSys).Tables[0].Rows[1]["StatusSys"]);
            // Three days ahead at noon keeps the entry from falling due during the test; the
            // return time is an hour later, so 12:00 gives a DateReturning of 13:00.
            DateTime start = DateTime.Today.AddDays(3).AddHours(12);
            ArrayList<Item> items = new ArrayList<Item>
            {
                new Item("ContactSys", fixture.ContactSys), new Item("UserSys", fixture.UserSys), new Item("StatusSys", status),
                new Item("StartDate", start), new Item("ReturningDate", start.Date), new Item("ReturningTime", new EBTime(start.AddHours(1))),
                new Item("Comment", "Dentist"), new Item("CompanyCalendar", false), new Item("HasHigherPrecedence", false)
            };
            int futureStatus = Convert.ToInt32(board.SetFutureStatus(items).Tables[0].Rows[0]["FutureStatusSys"]);
            int column = fixture.NewColumn("Where");
            // The lists pair up by position; the null key creates a new column value.
            board.InsertUpdateFutureStatusColumnValues(new ArrayList<int?> { null }, futureStatus, new ArrayList<int> { column }, new ArrayList<string> { "Downtown" });

            // read[0] holds the future statuses and read[1] their column values, for a window
            // covering the start day.
            DataSet[] read = board.GetAllAtOnceFutureStatuses_FutureStatusColumnValues(fixture.ContactSys, start.Date, start.Date.AddDays(1));
            DataRow row = read[0].Tables[0].Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["FutureStatusSys"]) == futureStatus);
            Assert.Equal(start.AddHours(1), Convert.ToDateTime(row["DateReturning"]));
            Assert.Equal("Dentist", row["Comment"]);
            Assert.Equal("Downtown", BDFutureStatusColumnValues.Create(read[1]).Single(x => x.FutureStatusSys == futureStatus).ColumnValue);

            // Removing the future status is expected to take its column value with it, so read[1]
            // comes back empty.
            board.RemoveFutureStatus(new ArrayList<Item> { new Item("UserSys", fixture.UserSys), new Item("FutureStatusSys", futureStatus) });
            read = board.GetAllAtOnceFutureStatuses_FutureStatusColumnValues(fixture.ContactSys, start.Date, start.Date.AddDays(1));
            Assert.DoesNotContain(read[0].Tables[0].Rows.Cast<DataRow>(), r => Convert.ToInt32(r["FutureStatusSys"]) == futureStatus);
            Assert.Empty(read[1].Tables[0].Rows);
        }

        /// <summary>
        /// Due entries take effect when the board reads the statuses, and an entry with "Then:"
        /// returns at its return time, once: to the status it replaced, to its return status, or,
        /// without auto return, not at all.
        /// </summary>
        [Fact]
        public void FutureStatusReturnsAtItsReturnTimeWhenTheBoardReadsTheStatuses()
        {
            DABoard board = fixture.Board;
            DataTable statuses = board.AdminGetAvailableStatuses(fixture.OrganizationSys).Tables[0];
            Func<string, int> status = name => Convert.ToInt32(statuses.Rows.Cast<DataRow>().Single(r => Equals(r["Status"], name))["StatusSys"]);
            // Reading the statuses is what applies due entries, so every call to current may
            // change the state.
            Func<int> current = () => UserInfo.UserInfoFactory(board.GetUserStatuses(new ArrayList<Item>())).Single(u => u.ContactSys == fixture.ContactSys).StatusSys;
            // Returns the status keys whose history timestamp equals the given time exactly,
            // searched within five minutes either side.
            Func<DateTime, int[]> historyAt = time => board.GetAllAtOncePreviousStatus_ReportTimeAndAttendance(fixture.ContactSys, time.AddMinutes(-5), time.AddMinutes(5),
                fixture.OrganizationSys, null, null)[1].Tables[0].Rows.Cast<DataRow>().Where(r => Convert.ToDateTime(r["TimeStamp"]) == time).Select(r => Convert.ToInt32(r["StatusSys"])).ToArray();
            // Sleeps until 1.2 seconds past the given time, or not at all if that has passed, so
            // the boundary is behind when the statuses are read.
            Action<DateTime> waitPast = time => System.Threading.Thread.Sleep((int)Math.Max(0, (time.AddSeconds(1.2) - DateTime.Now).TotalMilliseconds));
            // Truncating to whole seconds lets scheduled times match stored timestamps exactly;
            // 10:15:07.640 becomes 10:15:07.
            DateTime now = new DateTime(DateTime.Now.Ticks / TimeSpan.TicksPerSecond * TimeSpan.TicksPerSecond);
            DateTime back = now.AddSeconds(3), thenIn = back.AddSeconds(3), noReturn = thenIn.AddSeconds(3);
            // Meeting is due with no return, and Out is due later and returns at back with return
            // status 0, meaning the status it replaced. Lunch returns to In at thenIn, and
            // Vacation has no auto return.
            int[] futureStatuses =
            {
                AddFutureStatus(status("In a Meeting"), now.AddMinutes(-2), null, false, null),
                AddFutureStatus(status("Out"), now.AddMinutes(-1), back, true, 0),
                AddFutureStatus(status("Lunch"), back, thenIn, true, status("In")),
                AddFutureStatus(status("Vacation"), thenIn, noReturn, false, null)
            };
            try
            {
                Assert.Equal(status("Out"), current());
                waitPast(back);
                Assert.Equal(status("Lunch"), current());
                // The second read must change nothing, which shows that the return happens once.
                Assert.Equal(status("Lunch"), current());
                // At back, the return to In a Meeting (the status Out replaced) is logged,
                // followed by Lunch at the same time.
                Assert.Equal(new[] { status("In a Meeting"), status("Lunch") }, historyAt(back));
                waitPast(thenIn);
                Assert.Equal(status("Vacation"), current());
                Assert.Equal(new[] { status("In"), status("Vacation") }, historyAt(thenIn));
                waitPast(noReturn);
                Assert.Equal(status("Vacation"), current());
                // Without auto return nothing is logged at noReturn, and Vacation stays.
                Assert.Empty(historyAt(noReturn));
            }
            finally
            {
                foreach (int futureStatus in futureStatuses)
                    board.RemoveFutureStatus(new ArrayList<Item> { new Item("UserSys", fixture.UserSys), new Item("FutureStatusSys", futureStatus) });
            }
        }

        /// <summary>
        /// Schedules one future status for the fixture contact and returns its key.
        /// </summary>
        private int AddFutureStatus(int statusSys, DateTime start, DateTime? returning, bool autoReturn, int? returnStatusSys)
        {
            return Convert.ToInt32(fixture.Board.SetFutureStatus(new ArrayList<Item>
            {
                new Item("ContactSys", fixture.ContactSys), new Item("UserSys", fixture.UserSys), new Item("StatusSys", statusSys), new Item("StartDate", start),
                new Item("ReturningDate", returning), new Item("AutoReturnStatus", autoReturn), new Item("ReturnStatusSys", returnStatusSys)
            }).Tables[0].Rows[0]["FutureStatusSys"]);
        }
    }
}
