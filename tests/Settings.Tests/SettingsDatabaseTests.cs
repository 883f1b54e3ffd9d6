using System;
using System.Data;
using System.Drawing;
using CydeDor;
using EBLP;
using HelperLibrary;
using Microsoft.Win32;
using Xunit;

namespace Settings.Tests
{
    /// <summary>
    /// The user's settings in the MariaDB that stubs/database/start.sh starts: a new organisation
    /// signs up as GettingStartedForm does, its administrator logs in and out.
    /// </summary>
    [Collection("SettingsManager")]
    public class SettingsDatabaseTests : IDisposable
    {
        private const string TestKey = "Software\\CydeDor.Settings.Tests.Database";
        private const string PasswordText = "Pa55word!";
        private readonly DABoard board;

        public SettingsDatabaseTests()
        {
            Registry.CurrentUser.DeleteSubKeyTree(TestKey, false);
            SettingsManager.Init(TestKey, TestKey);
            board = new DABoard(SettingsManager.Settings, 1);
            board.Init();
            SettingsManager.DABoard = board;
        }

        public void Dispose()
        {
            BDBoard.Stop(true);
            board.Logout();
            SettingsManager.DABoard = null;
            Registry.CurrentUser.DeleteSubKeyTree(TestKey, false);
        }

        /// <summary>The cloud trial sign-up of GettingStartedForm; returns the administrator's user name.</summary>
        private string SignUp()
        {
            string stamp = DateTime.Now.ToString("yyyyMMddHHmmssfff") + Guid.NewGuid().ToString("N").Substring(0, 4);
            string userName = "settings" + stamp;
            string company = "Settings " + stamp;
            ArrayList<Item> items = new ArrayList<Item>();
            items.Add(new Item("strCompanyName", company));
            items.Add(new Item("strCompanyDescription", null));
            items.Add(new Item("intMaxUsers", 25));
            items.Add(new Item("strFirstName", "Sue"));
            items.Add(new Item("strLastName", "Settings"));
            items.Add(new Item("strEmailAddress", "sue@example.invalid"));
            items.Add(new Item("strUserName", userName));
            items.Add(new Item("strPassword", PasswordText));
            items.Add(new Item("strExpirationDate", DateTime.Now.AddDays(30)));
            items.Add(new Item("Intranet", false));
            items.Add(new Item("DontAddToSytariaCustomers", false));
            items.Add(new Item("CreateLocal", false));
            DataSet ds = board.AdminInsertOrganization(items);

            EBApplicationSecurity security = new EBApplicationSecurity();
            security.AccountActive = true;
            security.BDemoTrial = true;
            security.DTExpirationDate = DateTime.Now.AddDays(30).Date;
            security.MaxOrgs = "<MAX_ORGS_VALUE>";
            security.IMaxUsers = 25;
            security.OrganizationName = company;
            security.OrganizationSys = ds.Tables[0].Rows[0]["OrganizationSys"].ToString().Trim();
            board.UpdateLicenseInformation(Convert.ToInt32(ds.Tables[0].Rows[0]["SytariaCustomerSys"]), new EBEncryption().Encrypt(security));
            return userName;
        }

        private void Login(string userName)
        {
            ArrayList<Item> login = new ArrayList<Item>();
            login.Add(new Item("IPv4Address", DABoard.GetMachineIPs()));
            login.Add(new Item("V10_3OrGreater", true));
            login.Add(new Item("UserName", userName));
            login.Add(new Item("Password", PasswordText));
            login.Add(new Item("WindowsAuthentication", false));
            login.Add(new Item("InterfaceSys", 1));
            Assert.True(Convert.ToBoolean(board.LoginCheck_new(login).Tables[0].Rows[0]["Success"]));
        }

        [Fact]
        public void BoardSettingsComeBackAfterARestart()
        {
            string userName = SignUp();
            Login(userName);
            Assert.Equal(30, SettingsManager.Settings.RefreshInterval);
            SettingsManager.Settings.RefreshInterval = 45;
            SettingsManager.Settings.SelectedView = (int)SelectedAppView.MiniView;
            SettingsManager.Settings.AlternateRowColor = Color.FromArgb(1, 2, 3);
            SettingsManager.Settings.Button1Amount = 20;
            board.Logout();

            // A new start: the settings are defined again and read at the next login.
            SettingsManager.Init(TestKey, TestKey);
            Assert.Equal(30, SettingsManager.Settings.RefreshInterval);
            Login(userName);

            Assert.Equal(45, SettingsManager.Settings.RefreshInterval);
            Assert.Equal((int)SelectedAppView.MiniView, SettingsManager.Settings.SelectedView);
            Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), SettingsManager.Settings.AlternateRowColor.ToArgb());
            Assert.Equal(20, SettingsManager.Settings.Button1Amount);
            Assert.NotNull(SettingsManager.GetUserSettingItem(SettingTypes.BoardRefreshInterval).Description);
        }

        [Fact]
        public void LockedOrganizationValueFromTheDatabaseWinsOverTheUsersOwn()
        {
            Login(SignUp());
            int organizationSys = board.CurrentUser.OrganizationSys;
            SettingsManager.Settings.RefreshInterval = 45;
            SettingsManager.SaveUserSettings();

            // What the organisation settings screen stores (OrgUserSettingsUC.Save).
            SettingItemDB organizationValue = new SettingItemDB(SettingTypes.BoardRefreshInterval, SettingValueTypes.INT, null, true);
            organizationValue.OrganizationUserSettingValue = "60";
            organizationValue.Locked = true;
            board.InsertUpdateOrganizationUserSetting(organizationSys, null, new ISettingItemDB[] { organizationValue });
            SettingsManager.LoadDatabaseSettings();
            Assert.True(SettingsManager.GetUserSettingValueLocked(SettingTypes.BoardRefreshInterval));
            SettingsManager.Settings.RefreshInterval = 50;
            Assert.Equal(60, SettingsManager.Settings.RefreshInterval);

            organizationValue.Locked = false;
            board.InsertUpdateOrganizationUserSetting(organizationSys, null, new ISettingItemDB[] { organizationValue });
            SettingsManager.LoadDatabaseSettings();
            Assert.Equal(45, SettingsManager.Settings.RefreshInterval);
        }
    }
}
