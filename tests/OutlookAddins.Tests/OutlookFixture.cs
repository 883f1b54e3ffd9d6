using System;
using System.Threading;
using System.Windows.Forms;
using CydeDor;
using GlobalLibrary;
using HelperLibrary;
using InMemoryOutlook;
using Xunit;

namespace OutlookAddins.Tests
{
    /// <summary>
    /// Outlook (in memory) with both add-ins started on a thread of its own that pumps messages,
    /// as Outlook's does; a new organisation from the wizard's own trial sign-up in the add-in's
    /// board (as ProgramShell signs up, on the MariaDB of stubs/database/start.sh) and its
    /// administrator logged in with the saved credentials.
    /// </summary>
    public sealed class OutlookFixture : IDisposable
    {
        private readonly Control ui;

        public OutlookApplication Outlook { get; private set; }
        public EIOBoard_Outlook_Addin.ThisAddIn Core { get; private set; }
        public EIOBoard_Outlook_Addin_Ext.ThisAddIn Ext { get; private set; }

        public OutlookFixture()
        {
            using (ManualResetEvent ready = new ManualResetEvent(false))
            {
                // A window that is no form: the board's log-out closes the open forms.
                Control window = null;
                Thread thread = new Thread(() =>
                {
                    window = new Control();
                    window.CreateControl();
                    ready.Set();
                    Application.Run();
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                ready.WaitOne();
                ui = window;
            }

            // The first-run screen (GettingStartedForm, shown by StartRunning) waits for a person:
            // it is marked seen, under the add-in's registry key, before Outlook starts the add-in.
            string rootKey = new EIOBoard_Outlook_Addin.OutlookActions(null).RootResgitryKey;
            SettingsManager.Init(rootKey, rootKey);
            SettingsManager.Settings.FirstRun = false;
            SettingsManager.SaveUserSettings();

            OnUI(() =>
            {
                Outlook = new OutlookApplication();
                Core = new EIOBoard_Outlook_Addin.ThisAddIn();
                Core.Load(Outlook, Global.EBCoreAddinProgId);
                EIOBoardData.DASettings.WebAddress = "localhost";
                Ext = new EIOBoard_Outlook_Addin_Ext.ThisAddIn();
                Ext.Load(Outlook, Global.EBExtAddinProgId);
            });
            OnUI(CydeDor.Tests.ProgramShell.SignUp);
        }

        public void Dispose()
        {
            OnUI(() =>
            {
                Ext.Unload();
                Core.Unload();
            });
            ui.BeginInvoke((MethodInvoker)Application.ExitThread);
        }

        /// <summary>Runs on Outlook's thread.</summary>
        public T OnUI<T>(Func<T> f)
        {
            return (T)ui.Invoke(f);
        }

        public void OnUI(MethodInvoker f)
        {
            ui.Invoke(f);
        }

        /// <summary>Waits (at most a minute) until done holds on Outlook's thread.</summary>
        public void WaitFor(Func<bool> done)
        {
            DateTime until = DateTime.Now.AddMinutes(1);
            while (!OnUI(done))
            {
                Assert.True(DateTime.Now < until, "Timed out.");
                Thread.Sleep(200);
            }
        }
    }
}
