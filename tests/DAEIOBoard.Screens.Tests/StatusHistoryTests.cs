/*
 * Writes status history entries for the fixture contact through UpdateStatusHistory and reads back
 * the totals and column values the report returns. Save builds the named Item list that adds,
 * edits or removes one entry. PaidHours sums one day's hours from the report's second DataSet.
 * Each test works on its own day several weeks in the past.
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
    /// Status history as StatusHistoryEditForm writes it and StatusHistoryReviewForm totals it.
    /// </summary>
    [Collection(ScreensCollection.Name)]
    public class StatusHistoryTests
    {
        private readonly ScreensFixture fixture;

        public StatusHistoryTests(ScreensFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// The hours the review form totals for a day: paid entries in force, each up to the
        /// next entry, clipped at the end of the day.
        /// </summary>
        private double PaidHours(DateTime day)
        {
            // Index 1 of the returned array is the time and attendance report; the window runs
            // from the given day to the next midnight.
            DataSet report = fixture.Board.GetAllAtOncePreviousStatus_ReportTimeAndAttendance_StatusHistoryColumnValues(fixture.ContactSys, day, day.AddDays(1),
                fixture.OrganizationSys, fixture.OrganizationSys, false)[1];
            // Paid and CurrentValue must both be 1; EndDate is capped at the next midnight while
            // TimeStamp is used as stored.
            return report.Tables[0].Rows.Cast<DataRow>()
                .Where(r => Convert.ToInt32(r["Paid"]) == 1 && Convert.ToInt32(r["CurrentValue"]) == 1)
                .Sum(r => ((Convert.ToDateTime(r["EndDate"]) > day.AddDays(1) ? day.AddDays(1) : Convert.ToDateTime(r["EndDate"])) - Convert.ToDateTime(r["TimeStamp"])).TotalHours);
        }

        private DataSet Save(int? statusHistorySys, int? statusSys, DateTime? actionDate)
        {
            ArrayList<Item> values = new ArrayList<Item>();
            // When no status is given, the contact is sent as DBNull as well.
            values.Add(new Item("ContactSys", statusSys.HasValue ? (object)fixture.ContactSys : DBNull.Value));
            values.Add(new Item("StatusSys", statusSys.HasValue ? (object)statusSys.Value : DBNull.Value));
            values.Add(new Item("ActionDate", actionDate.HasValue ? (object)actionDate.Value : DBNull.Value));
            values.Add(new Item("Comment", null));
            values.Add(new Item("UserSys", fixture.UserSys));
            // With no id, 1 is sent for a new entry. An id with a status sends 2, and an id
            // without a status sends 3, which the tests use to remove the entry.
            values.Add(new Item("AddEditDeleteAction", statusHistorySys.HasValue ? (statusSys.HasValue ? 2 : 3) : 1));
            // A new entry carries -1 as its id.
            values.Add(new Item("StatusHistorySys", statusHistorySys ?? -1));
            return fixture.Board.UpdateStatusHistory(values);
        }

        [Fact]
        public void EditingAnEntry_ChangesTheTimeTotals()
        {
            DataTable statuses = fixture.Board.AdminGetAvailableStatuses(fixture.OrganizationSys).Tables[0];
            // The first status with StatusTypeSys 1 serves as arrival and the first with 2 as
            // leaving; the totals below expect only the arrival to be paid.
            int inStatus = statuses.Rows.Cast<DataRow>().Where(r => Convert.ToInt32(r["StatusTypeSys"]) == 1).Select(r => Convert.ToInt32(r["StatusSys"])).First();
            int outStatus = statuses.Rows.Cast<DataRow>().Where(r => Convert.ToInt32(r["StatusTypeSys"]) == 2).Select(r => Convert.ToInt32(r["StatusSys"])).First();
            DateTime day = DateTime.Today.AddDays(-20);

            int arrived = Convert.ToInt32(Save(null, inStatus, day.AddHours(9)).Tables[0].Rows[0]["StatusHistorySys"]);
            int left = Convert.ToInt32(Save(null, outStatus, day.AddHours(17)).Tables[0].Rows[0]["StatusHistorySys"]);
            // Arriving at 9:00 and leaving at 17:00 gives 8 paid hours.
            Assert.Equal(8.0, PaidHours(day), 3);

            Save(left, outStatus, day.AddHours(18).AddMinutes(30));
            // Moving the leave entry to 18:30 stretches the paid span to 9.5 hours.
            Assert.Equal(9.5, PaidHours(day), 3);

            Save(left, null, null);
            // With the leave entry removed, the arrival runs on to midnight and is capped there:
            // 24 - 9 = 15 hours.
            Assert.Equal(15.0, PaidHours(day), 3);
            DataRow deleted = fixture.Board.GetAllAtOncePreviousStatus_ReportTimeAndAttendance(fixture.ContactSys, day, day.AddDays(1), fixture.OrganizationSys, null, null)[1]
                .Tables[0].Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["StatusHistorySys"]) == left);
            // A removed entry is still returned, but with CurrentValue 0, which is why PaidHours
            // filters on that field.
            Assert.Equal(0, Convert.ToInt32(deleted["CurrentValue"]));

            Save(arrived, null, null);
            // Removing the arrival as well leaves nothing paid.
            Assert.Equal(0.0, PaidHours(day), 3);
        }

        [Fact]
        public void EntryColumnValues_RoundTrip()
        {
            DataTable statuses = fixture.Board.AdminGetAvailableStatuses(fixture.OrganizationSys).Tables[0];
            int status = Convert.ToInt32(statuses.Rows[0]["StatusSys"]);
            DateTime day = DateTime.Today.AddDays(-30);
            int entry = Convert.ToInt32(Save(null, status, day.AddHours(10)).Tables[0].Rows[0]["StatusHistorySys"]);
            int column = fixture.NewColumn("Reason");

            // The three lists are matched by position: a null id, the column and its value.
            fixture.Board.InsertUpdateStatusHistoryColumnValues(new ArrayList<int?> { null }, entry, new ArrayList<int> { column }, new ArrayList<string> { "Training" });

            DataSet values = fixture.Board.GetAllAtOncePreviousStatus_ReportTimeAndAttendance_StatusHistoryColumnValues(fixture.ContactSys, day, day.AddDays(1),
                fixture.OrganizationSys, fixture.OrganizationSys, false)[2];
            // Index 2 of the report array holds the entries' column values.
            Assert.Equal("Training", BDStatusHistoryColumnValues.Create(values).Single(x => x.StatusHistorySys == entry).ColumnValue);

            // Saving a null value for the same column removes the stored value, so the search
            // below finds no row.
            fixture.Board.InsertUpdateStatusHistoryColumnValues(new ArrayList<int?> { null }, entry, new ArrayList<int> { column }, new ArrayList<string> { null });
            Assert.Empty(fixture.Board.SearchStatusHistoryColumnValues(null, entry, null, null, null, null, null).Tables[0].Rows);
            // Removes the entry from the fixture contact's history.
            Save(entry, null, null);
        }
    }
}
