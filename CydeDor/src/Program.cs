using System;
using System.Windows.Forms;
using CydeDor.Forms;
using EioboardAppUtilityService;

namespace CydeDor
{
    /// <summary>
    /// The program's start: the host window, the board's state, the board with its tool strip, the
    /// tray icon, the running state and the log-in, then the message loop.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // A second start brings the running board to the front instead.
            if (new AppUtilityServiceHostManager { HostName = "Startup" }.RaiseActivateAppCallback("desktop"))
            {
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            MainForm mainForm = new MainForm();
            EIOBoardData.Actions = mainForm;
            EIOBoardData.Init(mainForm.InterfaceSys);
            mainForm.InitBoard();
            NotifyIconForm.ShowForm();
            EIOBoardData.StartRunning();

            if (!EIOBoardData.IsLoggedIn() && !EIOBoardData.DASettings.AutoLogin)
            {
                EIOBoardData.Logon();
            }
            if (EIOBoardData.IsLoggedIn())
            {
                // Queued behind the session changes the start-up made (the first-run wizard logs off
                // and on again), so that their handlers don't hide the board after it opens.
                EIOBoardData.ManagerThread.EnqueueEventUsingTimer((EventHandler)delegate { EIOBoardData.OpenMainForm(true); }, EventArgs.Empty);
            }
            else if (!EIOBoardData.DASettings.AutoLogin || !NotifyIconForm.CurrentForm.IsIconVisible)
            {
                mainForm.ActivateMainForm();
            }
            Application.Run();
        }
    }
}
