using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CydeDor;
using CydeDor.Forms;
using HelperLibrary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CydeDor.Tests
{
    /// <summary>
    /// The program joined as Program.Main joins it (the main form as EIOBoardData.Actions,
    /// EIOBoardData.Init, InitBoard, the tray, StartRunning, the main window opened once logged in), on one window thread that runs the
    /// message loop; tests hand their work to that thread. The first-run wizard is not shown at
    /// start (it is a modal dialog): the sign-up runs GettingStartedForm's own trial registration.
    /// </summary>
    public static class ProgramShell
    {
        public const string Password = "Sh3ll!pass";
        private static readonly object sync = new object();
        private static MainForm mainForm;
        private static readonly ConcurrentQueue<string> messages = new ConcurrentQueue<string>();

        public static string UserName { get; private set; }

        public static string Company { get; private set; }

        public static MainForm MainForm
        {
            get
            {
                lock (sync)
                {
                    if (mainForm == null)
                        Start();
                    return mainForm;
                }
            }
        }

        /// <summary>
        /// Runs the action on the program's window thread and passes on what it throws. The messages
        /// read are those shown from then on (an earlier test's refusal is not taken for this one's).
        /// </summary>
        public static void Run(Action action)
        {
            Exception failure = null;
            MainForm.Invoke(new MethodInvoker(() =>
            {
                try
                {
                    while (messages.TryDequeue(out string _)) { }
                    action();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
            }));
            if (failure != null)
                throw new TargetInvocationException(failure.Message, failure);
        }

        /// <summary>
        /// Pumps the window thread's messages until the condition holds (at most the seconds given).
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        private static void Start()
        {
            ManualResetEventSlim ready = new ManualResetEventSlim();
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    // The program's messages are read here instead of waiting in message boxes.
                    AdvMessageBox.BeforeShow += (sender, e) =>
                    {
                        messages.Enqueue(e.Text);
                        e.Cancel = true;
                    };
                    MainForm form = new MainForm();
                    EIOBoardData.Actions = form;
                    EIOBoardData.Init(form.InterfaceSys);
                    form.InitBoard();
                    NotifyIconForm.ShowForm();
                    EIOBoardData.DASettings.FirstRun = false;
                    // The sign-up starts as a first run does: an earlier run's saved log-in (the
                    // registry under HOME) is not logged in automatically meanwhile.
                    EIOBoardData.DASettings.AutoLogin = false;
                    EIOBoardData.StartRunning();
                    IntPtr handle = form.Handle;
                    SignUp();
                    // As Program.Main: the board opens behind the session changes queued at the start
                    // (the wizard logs off and on again), so that their handlers (which hide the
                    // board and close open forms) have run before the tests begin.
                    bool opened = false;
                    EIOBoardData.ManagerThread.EnqueueEventUsingTimer((EventHandler)delegate { EIOBoardData.OpenMainForm(true); opened = true; }, EventArgs.Empty);
                    if (!WaitFor(() => opened))
                        throw new TimeoutException("The board did not open.");
                    mainForm = form;
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                ready.Set();
                if (failure == null)
                    Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.Wait();
            if (failure != null)
                throw new InvalidOperationException("The program did not start: " + failure.Message, failure);
        }

        /// <summary>
        /// A new organisation's cloud trial, through the wizard's own registration (the trial
        /// path of the first page, the registration fields, RegisterDemoAsync and its worker), on
        /// the thread of the window that hosts the board (the program's, or Outlook's for the add-ins).
        /// </summary>
        public static void SignUp()
        {
            string stamp = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            UserName = "shell" + stamp;
            Company = "Shell " + stamp;
            using (GettingStartedForm wizard = new GettingStartedForm())
            {
                IntPtr handle = wizard.Handle;
                Set(wizard, "rbRegisterDemo", "Checked", true);
                Set(wizard, "rbEBHosted", "Checked", true);
                Call(wizard, "btnNext_Click", null, EventArgs.Empty);
                Set(wizard, "textBoxFirstName", "Text", "Sam");
                Set(wizard, "textBoxLastName", "Text", "Shell");
                Set(wizard, "textBoxCompany", "Text", Company);
                Set(wizard, "textBoxEmail", "Text", "sam@example.com");
                Set(wizard, "textBoxHowYouFoundUs", "Text", "A test");
                Set(wizard, "textBoxPreferedUsername", "Text", UserName);
                Set(wizard, "textBoxPreferedPassword", "Text", Password);
                Set(wizard, "checkBoxIAgree", "Checked", true);
                Call(wizard, "RegisterDemoAsync");
                if (!WaitFor(() => EIOBoardData.DASettings.UserName == UserName && !wizard.UseWaitCursor))
                    throw new TimeoutException("The trial registration did not finish.");
            }
            // The saved credentials log the administrator in, as at the program's start.
            LogIn();
        }

        /// <summary>
        /// Logs in with the saved credentials unless the program (or its manager thread's
        /// automatic login) has already, and opens the board (a log-out hides it), as the
        /// program's start does.
        /// </summary>
        public static void LogIn()
        {
            // A login of the manager thread may be under way (or end in the wizard's log-out):
            // it is let finish before the program's own Logon is tried again.
            for (int attempt = 0; attempt < 3 && !EIOBoardData.IsLoggedIn(); attempt++)
            {
                WaitFor(() => EIOBoardData.IsLoggedIn() || EIOBoardData.IsLoggedOut(), 30);
                if (!EIOBoardData.IsLoggedIn())
                    EIOBoardData.Logon();
                WaitFor(EIOBoardData.IsLoggedIn, 20);
            }
            if (!EIOBoardData.IsLoggedIn())
                throw new TimeoutException("The administrator was not logged in.");
            EIOBoardData.OpenMainForm(true);
        }

        /// <summary>
        /// Whether the program has given a message containing the text.
        /// </summary>
        public static bool IsMessageShown(string text)
        {
            return messages.Any(message => message.Contains(text));
        }

        private static void Set(object owner, string field, string property, object value)
        {
            object control = owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
            control.GetType().GetProperty(property).SetValue(control, value);
        }

        private static void Call(object owner, string method, params object[] arguments)
        {
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, arguments);
        }
    }
}
