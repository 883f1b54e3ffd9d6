using System;
using System.Data;
using System.Linq;
using System.Threading;
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using CydeDor.Items;
using EBLP;
using GlobalLibrary;
using HelperLibrary;
using Xunit;

namespace DAEIOBoard.Tests
{
    /// <summary>
    /// The data layer against the MariaDB that stubs/database/start.sh starts. Every test signs up
    /// its own organisation with the calls GettingStartedForm makes. One DABoard, one login at a
    /// time: the tests run one after the other.
    /// </summary>
    public class SessionTests : IDisposable
    {
        private const string PasswordText = "Pa55word!";
        private readonly DABoard board;

        public SessionTests()
        {
            SettingsManager.Init(null, null);
            SettingsManager.Settings.WebAddress = "localhost";
            board = new DABoard(SettingsManager.Settings, 1);
            board.Init();
        }

        public void Dispose()
        {
            BDBoard.Stop(true);
            board.Logout();
        }

        /// <summary>
        /// The cloud sign-up of GettingStartedForm.bWorkerRegisterDemo_DoWork: the user name is
        /// checked, the organisation created, and the license written by the product's code;
        /// <paramref name="adjust"/> may change the license before it is encrypted.
        /// </summary>
        private string SignUp(Action<EBApplicationSecurity> adjust = null, int maxUsers = 25)
        {
            string stamp = DateTime.Now.ToString("yyyyMMddHHmmssfff") + Guid.NewGuid().ToString("N").Substring(0, 4);
            string userName = "user" + stamp;
            string company = "Company " + stamp;

            ArrayList<Item> check = new ArrayList<Item>();
            check.Add(new Item("OrganizationSys", null));
            check.Add(new Item("UserName", userName));
            check.Add(new Item("Password", PasswordText));
            Assert.Equal("0", board.AdminCheckUserExists(check).Tables[0].Rows[0]["UserExists"].ToString());

            ArrayList<Item> items = new ArrayList<Item>();
            items.Add(new Item("strCompanyName", company));
            items.Add(new Item("strCompanyDescription", "Demo Company used for showing Workplace Functionality"));
            items.Add(new Item("intMaxUsers", maxUsers));
            items.Add(new Item("strFirstName", "Ann"));
            items.Add(new Item("strLastName", "Admin"));
            items.Add(new Item("strEmailAddress", "ann@example.invalid"));
            items.Add(new Item("strUserName", userName));
            items.Add(new Item("strPassword", PasswordText));
            items.Add(new Item("strExpirationDate", DateTime.Now.AddDays(30)));
            items.Add(new Item("Intranet", false));
            items.Add(new Item("DontAddToSytariaCustomers", false));
            items.Add(new Item("CreateLocal", false));
            items.Add(new Item("OrganizationKey", ""));
            items.Add(new Item("Demo", true));
            items.Add(new Item("CreateDemoUsers", false));
            items.Add(new Item("PhoneNumber", "555-0100"));
            items.Add(new Item("AddDefaultNoteOptions", true));
            items.Add(new Item("HowYouFoundUs", "test"));
            items.Add(new Item("PersonIPWhoRequestedTrial", DABoard.GetMachineIPs()));
            DataSet ds = board.AdminInsertOrganization(items);

            EBApplicationSecurity security = new EBApplicationSecurity();
            security.AccountActive = true;
            security.BDemoTrial = true;
            security.DTExpirationDate = DateTime.Now.AddDays(30).Date;
            security.MaxOrgs = "<MAX_ORGS_VALUE>";
            security.BIntranet = false;
            security.IMaxUsers = 25;
            security.OrganizationName = company;
            security.OrganizationSys = ds.Tables[0].Rows[0]["OrganizationSys"].ToString().Trim();
            security.BTimeCardFlag = true;
            security.DTTimeCardExpirationDate = security.DTSMSInboundExpirationDate = DateTime.Now.AddDays(30).Date;
            security.SMSInboundEnabled = true;
            if (adjust != null)
                adjust(security);
            board.UpdateLicenseInformation(Convert.ToInt32(ds.Tables[0].Rows[0]["SytariaCustomerSys"].ToString()), new EBEncryption().Encrypt(security));

            Assert.Equal(userName, Convert.ToString(ds.Tables[0].Rows[0]["UserName"]));
            return userName;
        }

        private DataSet Login(string userName, string password)
        {
            ArrayList<Item> k = new ArrayList<Item>();
            k.Add(new Item("IPv4Address", DABoard.GetMachineIPs()));
            k.Add(new Item("V10_3OrGreater", true));
            k.Add(new Item("UserName", userName));
            k.Add(new Item("Password", password));
            k.Add(new Item("WindowsAuthentication", false));
            k.Add(new Item("InterfaceSys", 1));
            return board.LoginCheck_new(k);
        }

        private void SetStatus(string statusName, string comment, DateTime? returning, bool reload)
        {
            BDStatus status = DAStatus.CurrentObject.ItemByName(statusName);
            ArrayList<Item> a = new ArrayList<Item>();
            a.Add(new Item("ContactSys", board.CurrentUser.ContactSys));
            a.Add(new Item("StatusSys", status.StatusSys));
            a.Add(new Item("ReturningDate", returning));
            a.Add(new Item("ReturningTime", returning.HasValue ? new EBTime(returning.Value) : null));
            a.Add(new Item("Comment", comment));
            a.Add(new Item("UserSys", board.CurrentUser.UserSys));
            a.Add(new Item("NotificationsWatch", 1));
            a.Add(new Item("SessionSys", board.SessionSys));
            a.Add(new Item("AccountSys", null));
            a.Add(new Item("Idle", false));
            a.Add(new Item("PhoneStatus", null));
            a.Add(new Item("CallHistorySys", null));
            board.SetStatus(a, reload);
        }

        [Fact]
        public void SignUp_ThenLogin_OpensSessionWithTrialRightsAndLists()
        {
            string userName = SignUp();
            bool afterLogin = false;
            board.AfterLogin += (s, e) => afterLogin = true;

            DataSet ds = Login(userName, PasswordText);

            Assert.True(Convert.ToBoolean(ds.Tables[0].Rows[0]["Success"]));
            Assert.True(afterLogin);
            Assert.Equal(userName, board.CurrentUser.UserName);
            Assert.True(board.SessionSys > 0);
            Assert.True(board.AppSec.BDemoTrial);
            Assert.True(board.CheckSecurityObject(SecurityObject.IsAdministrator));
            Assert.True(board.CheckSecurityObject(SecurityObject.MultiUserStateChanged));
            Assert.Equal("In", DAStatus.CurrentObject.ItemBySys(board.InStatusSys).Status);
            Assert.Equal(board.InStatusSys, board.StatusSys);
            Assert.Equal(3, DAStatusType.CurrentObject.List.Count);
            Assert.Single(DALocation.CurrentObject.List);
            Assert.Equal(board.CurrentUser.GroupSysList, DAGroup.CurrentObject.List.Select(g => g.GroupSys).ToList());
            Assert.Equal("Ann Admin", DAUser.CurrentObject.FindByContactSys(board.CurrentUser.ContactSys).GetFullName());
            Assert.Equal("1", board.AdminCheckUserExists(new ArrayList<Item> { new Item("OrganizationSys", null),
                new Item("UserName", userName), new Item("Password", "") }).Tables[0].Rows[0]["UserExists"].ToString());
        }

        [Fact]
        public void Login_WithWrongPassword_IsRefused()
        {
            string userName = SignUp();

            PException ex = Assert.Throws<PException>(() => Login(userName, PasswordText + "x"));

            Assert.Equal("Invalid User Name or Password.", ex.Message);
            Assert.Null(board.CurrentUser);
            Assert.Null(board.Session);
        }

        [Fact]
        public void SetStatus_IsReadBackThroughTheCachedLists()
        {
            Login(SignUp(), PasswordText);
            int inStatus = board.StatusSys.Value;
            DateTime returning = DateTime.Today.AddDays(1).AddHours(13).AddMinutes(30);
            int changes = 0;
            EventHandler changed = (s, e) => changes++;
            DACurrentStatus.CurrentUserStatusChanged += changed;
            try
            {
                SetStatus("Lunch", "Back soon", returning, true);
            }
            finally
            {
                DACurrentStatus.CurrentUserStatusChanged -= changed;
            }

            UserInfo me = DAUser.CurrentObject.FindByContactSys(board.CurrentUser.ContactSys);
            Assert.Equal("Lunch", me.Status);
            Assert.Equal("Back soon", me.Comment);
            Assert.Equal(returning, me.DateReturning);
            Assert.Equal(DAStatus.CurrentObject.ItemByName("Lunch").ColorCode.ToArgb(), me.ColorCode.Value.ToArgb());
            Assert.Equal("Lunch", board.Status);
            Assert.Equal(inStatus, board.PrevStatusSys);
            Assert.Equal(1, changes);
        }

        [Fact]
        public void BackgroundRefresh_ReadsChangedStatusAndRaisesDataChanged()
        {
            Login(SignUp(), PasswordText);
            SetStatus("Out", "Gone home", null, false);
            Assert.NotEqual("Out", DACurrentStatus.CurrentObject.List.Single(u => u.ContactSys == board.CurrentUser.ContactSys).Status);

            using (ManualResetEvent refreshed = new ManualResetEvent(false))
            {
                DelegateBDChanged handler = type =>
                {
                    if (type == typeof(DACurrentStatus))
                        refreshed.Set();
                };
                DACurrentStatus.CurrentObject.DataChanged += handler;
                try
                {
                    BDBoard.DaBoard = board;
                    BDBoard.Start();
                    board.RefreshCacheAsync();
                    Assert.True(refreshed.WaitOne(TimeSpan.FromSeconds(20)));
                }
                finally
                {
                    DACurrentStatus.CurrentObject.DataChanged -= handler;
                }
            }

            Assert.Equal("Out", DACurrentStatus.CurrentObject.List.Single(u => u.ContactSys == board.CurrentUser.ContactSys).Status);
        }

        private DataSet AddUser(string userName)
        {
            ArrayList<Item> items = new ArrayList<Item>();
            items.Add(new Item("ContactSys", null));
            items.Add(new Item("UserSys", null));
            items.Add(new Item("OrganizationSys", board.CurrentUser.OrganizationSys));
            items.Add(new Item("UserTypeSys", (int)UserTypes.Staff));
            items.Add(new Item("FirstName", "Bob"));
            items.Add(new Item("LastName", userName));
            items.Add(new Item("UserName", userName));
            items.Add(new Item("Password", PasswordText));
            items.Add(new Item("ModifiedByUserSys", board.CurrentUser.UserSys));
            return board.AdminInsertUpdateUser(items);
        }

        [Fact]
        public void AddedUser_CanLogIn_UntilTheOrganizationsUsersAreUsedUp()
        {
            Login(SignUp(null, 2), PasswordText);
            string second = "second" + Guid.NewGuid().ToString("N").Substring(0, 8);

            int contactSys = Convert.ToInt32(AddUser(second).Tables[0].Rows[0]["ContactSys"]);
            Assert.Equal("In", DAUser.CurrentObject.FindByContactSys(contactSys).Status);
            Exception full = Assert.ThrowsAny<Exception>(() => AddUser("third" + Guid.NewGuid().ToString("N").Substring(0, 8)));
            Assert.Contains("number of users", full.Message);

            board.Logout();
            Login(second, PasswordText);
            Assert.Equal(contactSys, board.CurrentUser.ContactSys);
        }

        [Fact]
        public void Login_WithExpiredTrial_IsRefusedAndRaisesExpired()
        {
            string userName = SignUp(security => security.DTExpirationDate = DateTime.Today.AddDays(-1));
            string expiredMessage = null;
            board.Expired += (s, e) => expiredMessage = e.Tag;

            ExpiredException ex = Assert.Throws<ExpiredException>(() => Login(userName, PasswordText));

            Assert.Equal(ex.Message, expiredMessage);
            Assert.Contains("trial", ex.Message);
            Assert.Null(board.CurrentUser);
            Assert.Null(board.AppSec);
        }

        [Fact]
        public void PaidLicense_RefusesAddonsItDoesNotInclude()
        {
            Login(SignUp(security =>
            {
                security.BDemoTrial = false;
                security.Addons = EBApplicationAddons.EBCore | EBApplicationAddons.Calendar;
            }), PasswordText);

            Assert.True(board.AppSec.IsAddonLicensed(EBApplicationAddons.Calendar, board.ServerDateTime));
            Assert.False(board.AppSec.IsAddonLicensed(EBApplicationAddons.Chat, board.ServerDateTime));
            Assert.False(board.AppSec.IsAddonLicensed(EBApplicationAddons.AllAddOns, board.ServerDateTime));
        }
    }
}
