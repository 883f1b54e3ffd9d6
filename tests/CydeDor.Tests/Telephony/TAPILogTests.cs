/*
 * Writes two lines to the local telephony log and reads them back newest first with a row limit.
 * It then reopens the file under a path built with Path.Combine, to show that both spellings of
 * the name reach one store that persists after disposal.
 */
using System;
using System.Data;
using System.IO;
using SQLiteLibrary;
using Xunit;

namespace CydeDor.Tests.Telephony
{
    /// <summary>
    /// The local telephony log as the program writes it and the log viewers read it.
    /// </summary>
    public class TAPILogTests
    {
        [Fact]
        public void LogLine_WrittenIsReadBack_NewestFirst()
        {
            // A GUID-named folder under the temp path keeps each run's database apart; it is
            // deleted recursively at the end.
            string folder = Path.Combine(Path.GetTempPath(), "tapilog" + Guid.NewGuid().ToString("N"));
            // The program names the file with backslashes (AppDataPath + "\\EBLocalDB.db3").
            using (DASQLite log = new DASQLite(folder + "\\EBLocalDB.db3"))
            {
                log.InsertLogLine("Trying to Call", LogTAPIModes.ClientMode, LogTAPITypes.Call, "Trying to Call 5550100");
                log.InsertLogLine("TAPI stopped.", LogTAPIModes.Client, LogTAPITypes.ControllerTapiLog, null);

                // With a limit of 10 both rows return, the later insert first, and its null
                // details argument reads back as DBNull.Value.
                DataTable lines = log.GetLogLines(10);

                Assert.Equal(2, lines.Rows.Count);
                Assert.Equal("TAPI stopped.", lines.Rows[0]["Message"]);
                Assert.Equal(DBNull.Value, lines.Rows[0]["Details"]);
                Assert.Equal("ClientMode", lines.Rows[1]["Mode"]);
                Assert.Equal("Call", lines.Rows[1]["Type"]);
                Assert.Equal("Trying to Call 5550100", lines.Rows[1]["Details"]);
                Assert.Single(log.GetLogLines(1).Rows);
            }
            using (DASQLite reopened = new DASQLite(Path.Combine(folder, "EBLocalDB.db3")))
                Assert.Equal(2, reopened.GetLogLines(10).Rows.Count);
            Directory.Delete(folder, true);
        }
    }
}
