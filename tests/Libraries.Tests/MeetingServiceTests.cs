/*
 * Runs DALRETROFactory's meeting calls against a MeetingServer that each test starts on the
 * configured local address and disposes. Activation passes a developer-key check, reads a code
 * from the server's authorize page and exchanges it for a token that the meeting calls then use.
 * Whether the client counts as installed depends only on the per-user uninstall registry key:
 * InstallClient writes it and Dispose removes it. The two form tests run the message loop until
 * the form finishes or 20 seconds pass.
 */
using GlobalDALRETRO;
using HelperLibrary;
using MeetingService;
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace Libraries.Tests
{
    /// <summary>
    /// Meetings created, listed, read and deleted through DALRETROFactory against the stand-in service.
    /// </summary>
    public class MeetingServiceTests : IDisposable
    {
        private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\MeetingClient";
        private const string DeveloperKey = "developer-key-1";
        private readonly MeetingServer server;

        public MeetingServiceTests()
        {
            // The address App.config gives DALRETROFactory (DALRETROServiceAddress).
            server = new MeetingServer("http://localhost:18085", new[] { DeveloperKey });
            server.Start();
        }

        public void Dispose()
        {
            server.Dispose();
            // Passing false makes a missing key no error, so tests that never installed the client
            // still clean up.
            Registry.CurrentUser.DeleteSubKeyTree(UninstallKey, false);
        }

        /// <summary>
        /// Registers the client under the current user's uninstall key, with an uninstall string
        /// pointing at g2mstart.exe beside the MeetingClient assembly. DALRETROFactory reads this
        /// key to decide that the client is installed and to find its folder.
        /// </summary>
        private static void InstallClient()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(UninstallKey))
            {
                key.SetValue("DisplayName", "GoToMeeting");
                key.SetValue("Uninstallstring", Path.GetDirectoryName(typeof(MeetingClient.Program).Assembly.Location) + @"\g2mstart.exe");
            }
        }

        /// <summary>
        /// Accepts only the configured key, then pulls the word-character code out of the span with
        /// id "code" on the authorize page. It trades that code for the token that every later call
        /// takes.
        /// </summary>
        private string Activate()
        {
            Assert.True(DALRETROFactory.CheckAPIDeveloperKey(DeveloperKey));
            Assert.False(DALRETROFactory.CheckAPIDeveloperKey("unknown-key"));
            string page = new System.Net.WebClient().DownloadString(server.Address + "/oauth/authorize?client_id=" + DeveloperKey);
            string code = Regex.Match(page, "<span id=\"code\">(\\w+)</span>").Groups[1].Value;
            return DALRETROFactory.ActivateGoToMeeting(code, DeveloperKey);
        }

        [Fact]
        public void MeetingIsCreatedListedReadAndDeleted()
        {
            InstallClient();
            string token = Activate();
            Assert.False(string.IsNullOrEmpty(token));

            // A start one hour ahead keeps the meeting scheduled and inactive, so
            // GetCurrentMeeting finds none.
            DateTime start = DateTime.Now.AddHours(1);
            DALRETROMeetingResponse created = DALRETROFactory.CreateMeeting(token, "Weekly review", start, start.AddHours(1), false, DALRETROAudioModes.Custom, "Dial 555", "61", DALRETROMeetingTypes.Scheduled);
            Assert.Equal("Weekly review", created.Subject);
            Assert.Equal(created.MeetingID, DALRETROFactory.GetMeetingIDFromJoinURL(created.JoinURL));

            Assert.Contains(DALRETROFactory.GetAllMeetings(token), m => m.MeetingID == created.MeetingID);
            DALRETROMeetingResponse read = DALRETROFactory.GetMeeting(token, created.JoinURL);
            Assert.Equal("Weekly review", read.Subject);
            Assert.Equal(DALRETROMeetingStatusModes.Inactive, read.Status);
            Assert.Null(DALRETROFactory.GetCurrentMeeting(token));

            DALRETROFactory.DeleteMeeting(token, created.MeetingID);
            Assert.DoesNotContain(DALRETROFactory.GetAllMeetings(token), m => m.MeetingID == created.MeetingID);
        }

        [Fact]
        public void PastMeetingsAreListedByLocalDateRangeAndQuotedUninstallStringGivesClientFolder()
        {
            InstallClient();
            string token = Activate();
            // A start three hours back with a one-hour length ended two hours ago, which lies
            // inside the window from one day ago to now passed to the listing.
            DateTime start = DateTime.Now.AddHours(-3);
            DALRETROMeetingResponse created = DALRETROFactory.CreateMeeting(token, "Past review", start, start.AddHours(1), false, DALRETROAudioModes.Custom, "Dial 555", "61", DALRETROMeetingTypes.Scheduled);

            DALRETROMeetingResponse[] past = DALRETROFactory.GetAllMeetings(token, false, true, DateTime.Now.AddDays(-1), DateTime.Now);
            Assert.Contains(past, m => m.MeetingID == created.MeetingID);

            string folder = Path.GetDirectoryName(typeof(MeetingClient.Program).Assembly.Location);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(UninstallKey))
            {
                // A quoted path followed by an argument must still give the executable's folder,
                // without the quote or the /uninstall argument.
                key.SetValue("Uninstallstring", "\"" + folder + "\\g2mstart.exe\" /uninstall");
            }
            Assert.Equal(folder, DALRETROFactory.GetGoToMeetingInstallationPath());
        }

        [Fact]
        public void MeetingCallsAreRefusedWithoutClientTokenOrType()
        {
            // With the key gone, a call fails with a PException saying the client must be
            // installed. With the key back, a null token and then a None meeting type are each
            // refused.
            Registry.CurrentUser.DeleteSubKeyTree(UninstallKey, false);
            PException notInstalled = Assert.Throws<PException>(() => DALRETROFactory.GetAllMeetings("token"));
            Assert.Contains("must be installed", notInstalled.Message);

            InstallClient();
            Assert.Contains("not activated", Assert.Throws<PException>(() => DALRETROFactory.GetAllMeetings(null)).Message);
            Assert.Throws<PException>(() => DALRETROFactory.CreateMeeting("token", "x", DateTime.Now, DateTime.Now, false, DALRETROAudioModes.Free, null, "61", DALRETROMeetingTypes.None));
        }
    
        /// <summary>
        /// The start form as the program's window uses it: errors of the last step are kept, not thrown.
        /// </summary>
        private class StartMeetingFormUnderTest : StartMeetingForm
        {
            /// <summary>
            /// Holds whatever the base completion handler threw, so the exception does not escape
            /// the message loop and the test can wait on success or failure alike.
            /// </summary>
            public Exception Error;

            public StartMeetingFormUnderTest(StartMeetingEventHandler callback, string authenticationKey) : base(callback, authenticationKey) { }

            public void ClickStart()
            {
                btnStart.PerformClick();
            }

            public bool Ready
            {
                get { return btnStart.Enabled; }
            }

            protected override void bwStartMeeting_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                try
                {
                    base.bwStartMeeting_RunWorkerCompleted(sender, e);
                }
                catch (Exception ex)
                {
                    Error = ex;
                }
            }
        }

        /// <summary>
        /// Runs the WinForms message loop in 10 ms steps so background-worker completions and form
        /// events reach this thread. It stops when done is true or after 20 seconds, then asserts
        /// done so that a timeout fails the test.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            DateTime until = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(done());
        }

        [Fact]
        public void ActivationFormGetsTheServiceToken()
        {
            using (DALRETROActivationForm form = new DALRETROActivationForm(DeveloperKey))
            {
                form.Show();
                // The form hides itself when activation ends, so its becoming invisible is the
                // signal to read DialogResult and the key.
                Pump(() => !form.Visible);
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.False(string.IsNullOrEmpty(form.AuthenticationKey));
            }
        }

        [Fact]
        public void StartMeetingFormCreatesTheMeetingThenStartsTheClient()
        {
            InstallClient();
            string joins = Path.Combine(Path.GetDirectoryName(typeof(MeetingClient.Program).Assembly.Location), "joins.txt");
            // Deleting joins.txt first means any contents found later come from this test's start
            // of the client.
            File.Delete(joins);
            string token = Activate();
            DALRETROMeetingResponse started = null;
            using (StartMeetingFormUnderTest form = new StartMeetingFormUnderTest(m => started = m, token))
            {
                form.Show();
                Pump(() => form.Ready);
                form.ClickStart();
                // Waits on whichever comes first, a captured error or the form closing, so a
                // failing start does not run the loop for the full timeout.
                Pump(() => form.Error != null || !form.Visible);
                Assert.NotNull(started);
                Assert.Equal(started.MeetingID, DALRETROFactory.GetMeetingIDFromJoinURL(started.JoinURL));
                Assert.Equal(DALRETROMeetingStatusModes.Active, DALRETROFactory.GetCurrentMeeting(token).Status);
                Assert.Null(form.Error);
                // The client writes joins.txt on its own schedule, so the file is polled up to 100
                // times at 100 ms, ten seconds in all, before its text is checked for the meeting
                // ID argument.
                for (int i = 0; i < 100 && !File.Exists(joins); i++)
                {
                    System.Threading.Thread.Sleep(100);
                }
                Assert.Contains("/MeetingID " + started.MeetingID, File.ReadAllText(joins));
            }
        }
}
}
