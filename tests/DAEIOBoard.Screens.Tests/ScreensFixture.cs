using System;
using System.Data;
using CydeDor;
using GlobalLibrary;
using HelperLibrary;
using Xunit;

namespace DAEIOBoard.Screens.Tests
{
    /// <summary>
    /// Signs up a new organisation with its 30-day trial through the product's own sign-up
    /// (as GettingStartedForm does), logs its administrator in, and shares that board with the
    /// tests. The database is the one App.config names on the host of the WebAddress setting.
    /// </summary>
    public sealed class ScreensFixture : IDisposable
    {
        public DABoard Board { get; private set; }
        public int OrganizationSys { get; private set; }
        public string OrganizationName { get; private set; }
        public int ContactSys { get; private set; }
        public int UserSys { get; private set; }
        public string FullName { get; private set; }

        public ScreensFixture()
        {
            SettingsManager.Init(null, null);
            SettingsManager.Settings.WebAddress = "localhost";
            Board = new DABoard(SettingsManager.Settings, 1);
            Board.Init();

            string stamp = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            OrganizationName = "Screens " + stamp;
            string userName = "screens" + stamp;
            const string password = "Pa55word!";
            DateTime expiration = DateTime.Now.AddDays(30).Date;
            ArrayList<Item> signUp = new ArrayList<Item>
            {
                new Item("strCompanyName", OrganizationName), new Item("strCompanyDescription", null), new Item("intMaxUsers", 25),
                new Item("strExpirationDate", expiration), new Item("strFirstName", "Sam"), new Item("strLastName", "Tester"),
                new Item("strEmailAddress", "sam@example.invalid"), new Item("strUserName", userName), new Item("strPassword", password),
                new Item("Intranet", false), new Item("DontAddToSytariaCustomers", false), new Item("CreateLocal", false), new Item("Demo", true),
                new Item("AddDefaultNoteOptions", true), new Item("PersonIPWhoRequestedTrial", DABoard.GetMachineIPs())
            };
            DataSet created = Board.AdminInsertOrganization(signUp);

            EBLP.EBApplicationSecurity security = new EBLP.EBApplicationSecurity();
            security.AccountActive = true;
            security.BDemoTrial = true;
            security.DTExpirationDate = expiration;
            security.MaxOrgs = "<MAX_ORGS_VALUE>";
            security.IMaxUsers = 25;
            security.OrganizationName = OrganizationName;
            security.OrganizationSys = created.Tables[0].Rows[0]["OrganizationSys"].ToString().Trim();
            security.BTimeCardFlag = true;
            security.DTTimeCardExpirationDate = security.DTSMSInboundExpirationDate = expiration;
            Board.UpdateLicenseInformation(Convert.ToInt32(created.Tables[0].Rows[0]["SytariaCustomerSys"]), new EBLP.EBEncryption().Encrypt(security));

            ArrayList<Item> login = new ArrayList<Item>
            {
                new Item("IPv4Address", DABoard.GetMachineIPs()), new Item("V10_3OrGreater", true), new Item("UserName", userName),
                new Item("Password", password), new Item("WindowsAuthentication", false), new Item("InterfaceSys", 1)
            };
            DataSet session = Board.LoginCheck_new(login);
            Assert.True(Convert.ToBoolean(session.Tables[0].Rows[0]["Success"]));

            OrganizationSys = Board.CurrentUser.OrganizationSys;
            ContactSys = Board.CurrentUser.ContactSys;
            UserSys = Board.CurrentUser.UserSys;
            FullName = "Sam Tester";
        }

        /// <summary>
        /// A new text custom column of the organisation, in a new category.
        /// </summary>
        public int NewColumn(string name)
        {
            int category = Convert.ToInt32(Board.InsertUpdateColumnCategories(null, name + " category", null, null, true, OrganizationSys, false, true, null, null)
                .Tables[0].Rows[0]["ColumnCategorySys"]);
            return Convert.ToInt32(Board.InsertUpdateCustomColumns(null, name, null, true, (int)SettingValueTypes.String, category, null, false, OrganizationSys,
                false, null, null, true, 100, null, null, false, false, false, false, false, false, null, null).Tables[0].Rows[0]["CustomColumnSys"]);
        }

        public void Dispose()
        {
            BDBoard.Stop(true);
            Board.Logout();
        }
    }

    [CollectionDefinition(Name)]
    public class ScreensCollection : ICollectionFixture<ScreensFixture>
    {
        public const string Name = "Screens";
    }
}
