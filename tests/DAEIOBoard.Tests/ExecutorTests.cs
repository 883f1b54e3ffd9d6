using System;
using CydeDor;
using GlobalLibrary;
using HelperLibrary;
using Xunit;

// The data layer keeps one session and static caches: the tests run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DAEIOBoard.Tests
{
	/// <summary>
	/// How a Global.DB* command becomes a stored-procedure call on the server named by WebAddress.
	/// </summary>
	public class ExecutorTests
	{
		[Theory]
		[InlineData("Exec dbo.eb_SetStatus ", "eb_SetStatus", "")]
		[InlineData("EXEC [UpdateWorkItemStatusColor] ", "UpdateWorkItemStatusColor", "")]
		[InlineData("Exec dbo.eb_GetSytariaCustomerSys 1", "eb_GetSytariaCustomerSys", "1")]
		public void ProcedureName_IsTheCommandAfterExecAndDbo(string command, string procedure, string literals)
		{
			string[] arguments;
			Assert.Equal(procedure, DABoard.ProcedureName(command, out arguments));
			Assert.Equal(literals, string.Join(",", arguments));
		}

		[Theory]
		[InlineData("https://cloud.hosting.example/EIOBoard/", "", "cloud.hosting.example")]
		[InlineData("https://cloud.hosting.example", "cloud.hosting.example=localhost", "localhost")]
		[InlineData("db.example:8080/x", "other=localhost", "db.example")]
		[InlineData("", "", "localhost")]
		public void DatabaseHost_ComesFromWebAddressAndTheHostMap(string webAddress, string map, string host)
		{
			Assert.Equal(host, DABoard.MapHost(DABoard.HostFromWebAddress(webAddress), map));
		}

		[Fact]
		public void Parameter_TheProcedureDoesNotDeclare_IsRefused()
		{
			SettingsManager.Init(null, null);
			SettingsManager.Settings.WebAddress = "localhost";
			DABoard board = new DABoard(SettingsManager.Settings, 1);
			ArrayList<Item> items = new ArrayList<Item>();
			items.Add(new Item("UserName", "nobody"));
			items.Add(new Item("NoSuchParameter", 1));

			PException ex = Assert.Throws<PException>(() => board.AdminCheckUserExists(items));

			Assert.Contains("@NoSuchParameter", ex.Message);
		}
	}
}
