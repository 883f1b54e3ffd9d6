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
            int calendar = Convert.ToInt32(board.InsertUpdateCalendarHeaders(null, "Team", true, 1).Tables[0].Rows[0]["CalendarHeaderSys"]);
            board.InsertUpdateCalendarDetails(calendar, new ArrayList<int> { fixture.ContactSys });

            CalendarHeaderItem header = CalendarHeaderItem.Create(board.GetCalendarHeaders()).Single(x => x.CalendarHeaderSys == calendar);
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
            DateTime start = DateTime.Today.AddDays(3).AddHours(12);
            ArrayList<Item> items = new ArrayList<Item>
            {
                new Item("ContactSys", fixture.ContactSys), new Item("UserSys", fixture.UserSys), new Item("StatusSys", status),
                new Item("StartDate", start), new Item("ReturningDate", start.Date), new Item("ReturningTime", new EBTime(start.AddHours(1))),
                new Item("Comment", "Dentist"), new Item("CompanyCalendar", false), new Item("HasHigherPrecedence", false)
            };
            int futureStatus = Convert.ToInt32(board.SetFutureStatus(items).Tables[0].Rows[0]["FutureStatusSys"]);
            int column = fixture.NewColumn("Where");
            board.InsertUpdateFutureStatusColumnValues(new ArrayList<int?> { null }, futureStatus, new ArrayList<int> { column }, new ArrayList<string> { "Downtown" });

            DataSet[] read = board.GetAllAtOnceFutureStatuses_FutureStatusColumnValues(fixture.ContactSys, start.Date, start.Date.AddDays(1));
            DataRow row = read[0].Tables[0].Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["FutureStatusSys"]) == futureStatus);
            Assert.Equal(start.AddHours(1), Convert.ToDateTime(row["DateReturning"]));
            Assert.Equal("Dentist", row["Comment"]);
            Assert.Equal("Downtown", BDFutureStatusColumnValues.Create(read[1]).Single(x => x.FutureStatusSys == futureStatus).ColumnValue);

            board.RemoveFutureStatus(new ArrayList<Item> { new Item("UserSys", fixture.UserSys), new Item("FutureStatusSys", futureStatus) });
            read = board.GetAllAtOnceFutureStatuses_FutureStatusColumnValues(fixture.ContactSys, start.Date, start.Date.AddDays(1));
            Assert.DoesNotContain(read[0].Tables[0].Rows.Cast<DataRow>(), r => Convert.ToInt32(r["FutureStatusSys"]) == futureStatus);
            Assert.Empty(read[1].Tables[0].Rows);
        }
    }
}
