// Stands in for Outlook as the host of the two add-ins: it creates the in-memory Outlook
// (stubs/Office), loads both add-ins as Outlook does, and raises what Outlook raises when its user
// works: the click of the add-in's Sign In button where no automatic log-on was saved, the click of
// a status button, a new appointment's window (its ribbon loads), the ribbon's clicks, the
// calendar's ItemAdd and ItemChange; then it unloads both add-ins as Outlook does on exit.
// The add-ins log in by their own path: the log-on saved with "Log on automatically" (the desktop
// program's log-in dialog, same user registry), or the dialog their Sign In button opens.
// Usage (MariaDB of stubs/database/start.sh running, a display, e.g. under xvfb-run):
//   mono OutlookHost.exe
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CydeDor;
using EIOBoard_Outlook_Addin;
using GlobalLibrary;
using InMemoryOutlook;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Ribbon;
using OutlookAddIn = Microsoft.Office.Tools.Outlook.OutlookAddIn;

namespace OutlookHost
{
    internal static class Program
    {
        /// <summary>Outlook's window thread; a control, not a form, so that the add-in's unload
        /// (which closes the process's forms) leaves it.</summary>
        private static Control ui;

        [STAThread]
        private static int Main(string[] args)
        {
            int exitCode = 1;
            ApplicationContext outlookRunning = new ApplicationContext();
            ui = new Control();
            ui.CreateControl();
            Thread user = new Thread(() =>
            {
                try
                {
                    Run();
                    exitCode = 0;
                }
                catch (System.Exception ex)
                {
                    Console.WriteLine("Failed: " + ex);
                }
                ui.BeginInvoke((MethodInvoker)outlookRunning.ExitThread);
            });
            user.IsBackground = true;
            user.Start();
            System.Windows.Forms.Application.Run(outlookRunning);
            return exitCode;
        }

        /// <summary>Runs on Outlook's (the window's) thread.</summary>
        private static T OnUI<T>(Func<T> f)
        {
            return (T)ui.Invoke(f);
        }

        private static void OnUI(MethodInvoker f)
        {
            ui.Invoke(f);
        }

        private static void WaitFor(string what, Func<bool> done, int seconds = 60)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!OnUI(done))
            {
                if (DateTime.Now > until)
                    throw new TimeoutException("Waited in vain for " + what);
                Thread.Sleep(200);
            }
        }

        private static void Run()
        {
            OutlookApplication outlook = new OutlookApplication();

            EIOBoard_Outlook_Addin.ThisAddIn core = new EIOBoard_Outlook_Addin.ThisAddIn();
            OnUI(() => core.Load(outlook, Global.EBCoreAddinProgId));
            CommandBar toolBar = outlook.ActiveExplorer().CommandBars[Global.ProductName];
            Console.WriteLine("Core add-in started: toolbar \"{0}\" with {1} controls; calendar watched: {2}",
                toolBar.Name, toolBar.Controls.Count, core.CalendarMonitor != null);

            EIOBoard_Outlook_Addin_Ext.ThisAddIn ext = new EIOBoard_Outlook_Addin_Ext.ThisAddIn();
            OnUI(() => ext.Load(outlook, Global.EBExtAddinProgId));
            Console.WriteLine("Ext add-in started: reaches the board through the core add-in: {0}", ext.EntryPoint != null);

            // The add-in logs in by itself where a log-on was saved; else its user clicks Sign In.
            try
            {
                WaitFor("the automatic log-on", () => EIOBoardData.IsLoggedIn(), 20);
            }
            catch (TimeoutException)
            {
                Console.WriteLine("No automatic log-on: clicking Sign In; log in in the add-in's dialog");
                OnUI(() => ((CommandBarButton)ToolStripItemClass.GetItem(ToolStripItemType.LogoutWAAD).ToolStripMainMenuItem.Control).Execute());
                WaitFor("the login", () => EIOBoardData.IsLoggedIn(), 600);
            }
            Console.WriteLine("Logged in as {0}", EIOBoardData.DABoard.CurrentUser.UserName);

            // The add-in fills the Status menus with a button per status; a click sets it.
            WaitFor("the status buttons", () => core.Actions.StatusButtons.Count > 0);
            RadioBarButton statusButton = core.Actions.StatusButtons.First(b => !b.IsChecked);
            Console.WriteLine("Status buttons: {0}", string.Join(", ", core.Actions.StatusButtons.Select(b => b.Caption).Distinct()));
            OnUI(() => statusButton.Execute());
            WaitFor("the status", () => statusButton.IsChecked);
            Console.WriteLine("Clicked \"{0}\": the board shows {1}", statusButton.Caption, EIOBoardData.ManagerThread.StatusInfo.Status);

            // A new appointment: its window opens and the ribbon loads.
            AppointmentItem appointment = (AppointmentItem)outlook.CreateItem(OlItemType.olAppointmentItem);
            appointment.Subject = "Dentist";
            appointment.Start = DateTime.Today.AddDays(1).AddHours(10);
            appointment.End = appointment.Start.AddHours(1);
            Inspector inspector = OnUI(() => appointment.GetInspector);
            EIOBoard_Outlook_Addin_Ext.EBRibbon ribbon = (EIOBoard_Outlook_Addin_Ext.EBRibbon)OutlookAddIn.RibbonsOf(inspector).Single();
            WaitFor("the ribbon", () => ribbon.IsLoaded);
            RibbonCheckBox sync = Control<RibbonCheckBox>(ribbon, "chkSync");
            RibbonDropDown status = Control<RibbonDropDown>(ribbon, "ddStatus");
            Console.WriteLine("Ribbon loaded: Synchronize {0}, Status \"{1}\" of {2}", sync.Checked, status.SelectedItem.Label, status.Items.Count);

            OnUI(() => sync.PerformClick());
            RibbonDropDownItem choice = status.Items.First(i => i != status.SelectedItem);
            OnUI(() => status.PerformSelect(choice));
            Console.WriteLine("Ribbon: Synchronize {0}, Status \"{1}\"", sync.Checked, choice.Label);

            // Saving writes the ribbon's choices; the calendar reports the new item to the watcher,
            // which hands it to the board as a future status.
            OnUI(() => appointment.Save());
            WaitFor("the future status", () => FutureStatuses(appointment.EntryID).Rows.Count > 0);
            DataRow fs = FutureStatuses(appointment.EntryID).Rows[0];
            Console.WriteLine("Saved \"{0}\": future status {1} from {2}", appointment.Subject, fs["StatusSys"], fs["StartDate"]);

            // Moving it an hour later: ItemChange, and the future status follows.
            OnUI(() =>
            {
                appointment.Start = appointment.Start.AddHours(1);
                appointment.End = appointment.End.AddHours(1);
                appointment.Save();
            });
            WaitFor("the moved future status", () => FutureStatuses(appointment.EntryID).Rows.Cast<DataRow>()
                .Any(r => Convert.ToDateTime(r["StartDate"]) == appointment.Start));
            Console.WriteLine("Moved to {0}: the future status moved with it", appointment.Start);

            OnUI(() => ((OutlookInspector)inspector).Close(OlInspectorClose.olSave));
            OnUI(() => ext.Unload());
            OnUI(() => core.Unload());
            Console.WriteLine("Both add-ins stopped");
        }

        private static DataTable FutureStatuses(string entryID)
        {
            return EIOBoardData.DABoard.GetFutureStatuses(EIOBoardData.DABoard.CurrentUser.ContactSys, null, null, entryID).Tables[0];
        }

        /// <summary>A control of the ribbon by name, as Outlook draws it.</summary>
        private static T Control<T>(OfficeRibbon ribbon, string name) where T : RibbonControl
        {
            return ribbon.Tabs.SelectMany(t => t.Groups).SelectMany(g => g.Items).OfType<T>().Single(c => c.Name == name);
        }
    }
}
