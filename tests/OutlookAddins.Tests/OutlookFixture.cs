using System;
using System.Data;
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
    /// as Outlook's does; an organisation signed up through the product's own sign-up (as
    /// GettingStartedForm does, on the MariaDB of stubs/database/start.sh) and its administrator
    /// logged in through the board's login.
    /// </summary>
    public sealed class OutlookFixture : IDisposable
    {
        private const string Password = "Pa55word!";
        private readonly Form ui;

        public OutlookApplication Outlook { get; private set; }
        public EIOBoard_Outlook_Addin.ThisAddIn Core { get; private set; }
        public EIOBoard_Outlook_Addin_Ext.ThisAddIn Ext { get; private set; }

        public OutlookFixture()
        {
            using (ManualResetEvent ready = new ManualResetEvent(false))
            {
                Form form = null;
                Thread thread = new Thread(() =>
                {
                    form = new Form { ShowInTaskbar = false, Opacity = 0 };
                    form.Load += delegate { ready.Set(); };
                    Application.Run(form);
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                ready.WaitOne();
                ui = form;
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
            string userName = SignUp();
            OnUI(() => EIOBoardData.LogonCore(userName, Password, false, false));
            WaitFor(() => EIOBoardData.IsLoggedIn());
        }

        public void Dispose()
        {
            OnUI(() =>
            {
                Ext.Unload();
                Core.Unload();
            });
            // Unloading the board may already have ended Outlook's message loop.
            if (ui.IsHandleCreated)
            {
                ui.BeginInvoke((MethodInvoker)ui.Close);
            }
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

        /// <summary>The cloud sign-up of GettingStartedForm: a new organisation with its trial.</summary>
        private static string SignUp()
        {
            DABoard board = EIOBoardData.DABoard;
            string stamp = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            string userName = "outlook" + stamp;
            DateTime expiration = DateTime.Now.AddDays(30).Date;
            ArrayList<Item> signUp = new ArrayList<Item>
            {
                new Item("strCompanyName", "Outlook " + stamp), new Item("strCompanyDescription", null), new Item("intMaxUsers", 25),
                new Item("strExpirationDate", expiration), new Item("strFirstName", "Olive"), new Item("strLastName", "Outlook"),
                new Item("strEmailAddress", "olive@example.invalid"), new Item("strUserName", userName), new Item("strPassword", Password),
                new Item("Intranet", false), new Item("DontAddToSytariaCustomers", false), new Item("CreateLocal", false), new Item("Demo", true),
                new Item("AddDefaultNoteOptions", true), new Item("PersonIPWhoRequestedTrial", DABoard.GetMachineIPs())
            };
            DataSet created = board.AdminInsertOrganization(signUp);

            EBLP.EBApplicationSecurity security = new EBLP.EBApplicationSecurity();
            security.AccountActive = true;
            security.BDemoTrial = true;
            security.DTExpirationDate = expiration;
            security.MaxOrgs = "<MAX_ORGS_VALUE>";
            security.IMaxUsers = 25;
            security.OrganizationName = "Outlook " + stamp;
            security.OrganizationSys = created.Tables[0].Rows[0]["OrganizationSys"].ToString().Trim();
            board.UpdateLicenseInformation(Convert.ToInt32(created.Tables[0].Rows[0]["SytariaCustomerSys"]), new EBLP.EBEncryption().Encrypt(security));
            return userName;
        }
    }
}
