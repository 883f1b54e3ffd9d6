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
			int? call = board.InsertCallHistory(null, fixture.ContactSys, false, "5555550100", "Caller", true, true, "Me", "100", 77, 1, 0, 0, false, true, 1,
				"The user's status is updated on call start event.");
			Assert.True(call.HasValue);
			board.InsertCallHistory(call, fixture.ContactSys, false, "5555550100", "Caller", true, false, "Me", "100", 77, 2, 0, 0, false, true, 2, null);
			board.UpdateCallHistory(call.Value, fixture.ContactSys, 3, "Called back");

			CallHistory logged = CallHistory.Create(board.GetCallHistory(fixture.ContactSys, DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1)))
				.Single(x => x.CallHistorySys == call.Value);
			Assert.True(logged.IsInbound);
			Assert.Equal("Called back", logged.Details);
			Assert.NotNull(logged.CallDuration);
			Assert.Equal(call.Value, CallHistory.Create(board.GetCallHistory(fixture.ContactSys, 1)).Single().CallHistorySys);

			board.DeleteCallHistory(true, new ArrayList<int> { call.Value }.ToArray());
			Assert.Empty(board.GetCallHistoryBySys(fixture.ContactSys, null, null, call.Value).Tables[0].Rows);
		}

		[Fact]
		public void EmployeeList_RoundTrip()
		{
			DABoard board = fixture.Board;
			ArrayList<Item> list = new ArrayList<Item> { new Item("OrganizationSys", fixture.OrganizationSys), new Item("ListName", "Weekend staff") };
			int listSys = Convert.ToInt32(board.InsertUpdateOrganizationEmployeeLists(list).Tables[0].Rows[0][0]);
			board.InsertOrganizationEmployeeListDetails(new ArrayList<Item> { new Item("OrganizationEmployeeListSys", listSys), new Item("ContactSys", fixture.ContactSys) });

			ArrayList<Item> key = new ArrayList<Item> { new Item("OrganizationEmployeeListSys", listSys) };
			Assert.Equal(new[] { fixture.ContactSys }, board.GetOrganizationEmployeeListDetails(key).Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["ContactSys"])));
			DataSet[] lists = board.GetAllAtOnceOrganizationEmployeeLists_ContactList(fixture.OrganizationSys, null);
			Assert.Contains(lists[0].Tables[0].Rows.Cast<DataRow>(), r => Convert.ToInt32(r["OrganizationEmployeeListSys"]) == listSys && (string)r["ListName"] == "Weekend staff");

			board.DeleteOrganizationEmployeeListDetails(key);
			board.DeleteOrganizationEmployeeList(key);
			Assert.Empty(board.GetOrganizationEmployeeListDetails(key).Tables[0].Rows);
			Assert.DoesNotContain(board.GetAllAtOnceOrganizationEmployeeLists_ContactList(fixture.OrganizationSys, null)[0].Tables[0].Rows.Cast<DataRow>(),
				r => Convert.ToInt32(r["OrganizationEmployeeListSys"]) == listSys);
		}
	}
}
