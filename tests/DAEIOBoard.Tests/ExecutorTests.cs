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
    /// A Global.DB* command runs as a stored procedure with the Item list's names as parameters.
    /// </summary>
    public class ExecutorTests
    {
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
