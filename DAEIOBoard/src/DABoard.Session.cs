using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using CydeDor.Items;
using EBLP;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// The session: version check, login and logout, the user's rights, the license, the server's
    /// time and the user's current status.
    /// </summary>
    public partial class DABoard
    {
        private HashSet<int> securityObjects = new HashSet<int>();
        private TimeSpan serverClockOffset = TimeSpan.Zero;

        /// <summary>
        /// Creates the board's data object for the user's settings (which name the server in
        /// WebAddress) and the interface the program logs in through.
        /// </summary>
        public DABoard(IDASettings settings, int interfaceSys)
        {
            this.DASettings = settings;
            this.InterfaceSys = interfaceSys;
            CurrentObject = this;
        }

        /// <summary>The last DABoard created: the program's only one.</summary>
        public static DABoard CurrentObject { get; private set; }

        /// <summary>The user's settings.</summary>
        public IDASettings DASettings { get; private set; }

        /// <summary>The interface (board, Outlook add-in…) sent with each login.</summary>
        public int InterfaceSys { get; private set; }

        #region Events

        /// <summary>Raised after a login succeeded and the cached lists were read.</summary>
        public event EventHandler AfterLogin;

        /// <summary>Raised before the session is ended.</summary>
        public event EventHandler BeforeLogout;

        /// <summary>Raised when the organisation's license or trial has run out (Data: the user, Tag: the message).</summary>
        public event EventHandler<EventArgs<LoginCheckItem, string>> Expired;

        #endregion

        #region Session

        /// <summary>The logged-in user; null when logged out.</summary>
        public LoginCheckItem CurrentUser { get; private set; }

        /// <summary>The server session (SetSession's result); null when logged out.</summary>
        public DataSet Session { get; private set; }

        /// <summary>The server session's key; null when logged out.</summary>
        public int? SessionSys { get; private set; }

        /// <summary>The organisation's license, decrypted at login; null when logged out.</summary>
        public EBApplicationSecurity AppSec { get; private set; }

        /// <summary>The oldest program version the server accepts.</summary>
        public PVersion RequiredVersion { get; private set; }

        /// <summary>The program version the server recommends.</summary>
        public PVersion RecommendedVersion { get; private set; }

        /// <summary>The database's version.</summary>
        public string DBVersion { get; private set; }

        /// <summary>The server's offset from UTC.</summary>
        public TimeSpan ServerTimeZoneOffset { get; private set; }

        /// <summary>This computer's offset from UTC.</summary>
        public TimeSpan ClientTimeZoneOffset
        {
            get { return TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now); }
        }

        /// <summary>The server's clock: the local clock corrected by the difference seen at the version check.</summary>
        public DateTime ServerDateTime
        {
            get { return DateTime.Now + serverClockOffset; }
        }

        /// <summary>
        /// A time moved between the server's time zone and this computer's: to the client when
        /// <paramref name="toClient"/>, else to the server.
        /// </summary>
        public DateTime DateOffset(DateTime value, bool toClient)
        {
            TimeSpan difference = ClientTimeZoneOffset - ServerTimeZoneOffset;
            return toClient ? value + difference : value - difference;
        }

        /// <summary>DateOffset for a database value; DateTime.MinValue for NULL.</summary>
        public DateTime DateOffsetObj(object value, bool toClient)
        {
            if (value == null || value == DBNull.Value)
                return DateTime.MinValue;
            return DateOffset(Convert.ToDateTime(value), toClient);
        }

        /// <summary>
        /// Reads the server's versions and clock (eb_VersionCheck). Run at start and whenever the
        /// server address changed.
        /// </summary>
        public void Init()
        {
            DateTime before = DateTime.Now;
            DataSet ds = this.ExecuteDataSet(Global.DBVersionCheck);
            DataRow row = ds.Tables[0].Rows[0];
            RequiredVersion = new PVersion(Convert.ToString(row["RequiredVersion"]));
            RecommendedVersion = new PVersion(Convert.ToString(row["RecommendedVersion"]));
            DBVersion = Convert.ToString(row["DBVersion"]);
            ServerTimeZoneOffset = TimeSpan.FromMinutes(Convert.ToInt32(row["ServerTimeZoneOffset"]));
            DateTime serverNow = Convert.ToDateTime(row["ServerDateTime"]);
            DateTime localNow = before + TimeSpan.FromTicks((DateTime.Now - before).Ticks / 2);
            serverClockOffset = serverNow - localNow;
            // The server's clock has whole seconds: a difference below one second is rounding.
            if (Math.Abs(serverClockOffset.TotalSeconds) < 1)
                serverClockOffset = TimeSpan.Zero;
        }

        /// <summary>
        /// Checks the user's credentials (LoginCheck: IPv4Address, UserName, Password,
        /// WindowsAuthentication, InterfaceSys…). On success opens the session, reads the user's
        /// rights, checks the organisation's license, reads the cached lists and raises AfterLogin.
        /// Throws PException for wrong credentials and ExpiredException (after raising Expired) for
        /// an organisation whose license or trial has run out.
        /// </summary>
        public DataSet LoginCheck_new(ArrayList<Item> parameters)
        {
            if (RequiredVersion == null)
                this.Init();

            DataSet ds = this.ExecuteDataSet(Global.DBLogOnCheck, parameters);
            DataRow row = ds.Tables[0].Rows[0];
            if (!Convert.ToBoolean(row["Success"]))
            {
                string message = Convert.ToString(row["Message"]);
                if (string.IsNullOrEmpty(message) || message.IndexOf("Invalid Username or Password", StringComparison.OrdinalIgnoreCase) >= 0)
                    message = "Invalid User Name or Password.";
                throw new PException(message);
            }

            string password = null;
            foreach (Item item in parameters)
                if (string.Equals(Convert.ToString(item.Value), "Password", StringComparison.OrdinalIgnoreCase))
                    password = Convert.ToString(item.Tag);

            LoginCheckItem user = new LoginCheckItem(ds, password);
            EBApplicationSecurity security = this.CheckLicense(user, row);

            // A new login ends the session of the user logged in before.
            if (this.CurrentUser != null)
                this.Logout();
            this.CurrentUser = user;
            this.AppSec = security;
            this.SetSession(Convert.ToString(parameters.FirstOrDefault(i => Convert.ToString(i.Value) == "IPv4Address")?.Tag));
            this.GetUserSecurity();
            this.RefreshCache();

            EventHandler handler = this.AfterLogin;
            if (handler != null)
                handler(this, EventArgs.Empty);
            return ds;
        }

        /// <summary>
        /// Checks the server without logging in (the settings' Test connection and Test
        /// authentication): its version check and, with credentials (LoginCheck's items), its
        /// credentials check, whose refusal is thrown as a PException. The session stays as it is.
        /// </summary>
        public void TestLoginCheck(ArrayList<Item> credentials)
        {
            this.ExecuteDataSet(Global.DBVersionCheck);
            if (credentials == null)
                return;
            DataRow row = this.ExecuteDataSet(Global.DBLogOnCheck, credentials).Tables[0].Rows[0];
            if (!Convert.ToBoolean(row["Success"]))
                throw new PException(Convert.ToString(row["Message"]));
        }

        /// <summary>
        /// Logs in with a user name and password (the board's own credentials check).
        /// </summary>
        public DataSet LoginCheck(string userName, string password)
        {
            ArrayList<Item> items = new ArrayList<Item>();
            items.Add(new Item("IPv4Address", GetMachineIPs()));
            items.Add(new Item("V10_3OrGreater", true));
            items.Add(new Item("UserName", userName));
            items.Add(new Item("Password", password));
            items.Add(new Item("WindowsAuthentication", false));
            items.Add(new Item("InterfaceSys", this.InterfaceSys));
            return this.LoginCheck_new(items);
        }

        /// <summary>
        /// Decrypts the organisation's license. An organisation whose license is
        /// missing, altered, issued to another organisation, inactive or expired (by the server's
        /// clock), or whose expiration date has passed, may not log in: Expired is raised and an
        /// ExpiredException thrown.
        /// </summary>
        private EBApplicationSecurity CheckLicense(LoginCheckItem user, DataRow row)
        {
            string message = null;
            EBApplicationSecurity security = null;
            DateTime now = this.ServerDateTime;

            try
            {
                security = new EBEncryption().Decrypt(Convert.ToString(row["License"]));
            }
            catch (CryptographicException)
            {
                message = string.Format("There is no valid license for the organization '{0}'. Please enter your license key.", user.OrgName);
            }

            if (message == null)
            {
                if (security.OrganizationSys != user.OrganizationSys.ToString())
                    message = string.Format("The license does not belong to the organization '{0}'. Please enter your license key.", user.OrgName);
                else if (Convert.ToBoolean(row["Expired"]) || !security.IsValid(now))
                    message = string.Format("The {0} of the organization '{1}' expired on {2:d}. Please enter a new license key.",
                        security.BDemoTrial ? "trial" : "license", user.OrgName, Convert.ToBoolean(row["Expired"]) ? Convert.ToDateTime(row["ExpirationDate"]) : security.DTExpirationDate);
            }

            if (message != null)
            {
                EventHandler<EventArgs<LoginCheckItem, string>> handler = this.Expired;
                if (handler != null)
                    handler(this, new EventArgs<LoginCheckItem, string>(user, message));
                throw new ExpiredException(message);
            }
            return security;
        }

        /// <summary>
        /// Opens the server session of the logged-in user (SetSession) and keeps it in Session.
        /// </summary>
        public void SetSession(string ipv4Address)
        {
            DataSet ds = this.ExecuteDataSet(Global.DBSetSession, "SessionSys", null, "UserSys", this.CurrentUser.UserSys,
                "InterfaceSys", this.InterfaceSys, "IPv4Address", ipv4Address, "EndSession", false);
            this.Session = ds;
            this.SessionSys = Convert.ToInt32(ds.Tables[0].Rows[0]["SessionSys"]);
        }

        /// <summary>
        /// Raises BeforeLogout, ends the server session and forgets the user, the license, the
        /// rights and the cached lists.
        /// </summary>
        public void Logout()
        {
            if (this.CurrentUser == null)
                return;

            EventHandler handler = this.BeforeLogout;
            if (handler != null)
                handler(this, EventArgs.Empty);

            try
            {
                if (this.SessionSys.HasValue)
                    this.ExecuteDataSet(Global.DBSetSession, "SessionSys", this.SessionSys, "UserSys", this.CurrentUser.UserSys,
                        "InterfaceSys", this.InterfaceSys, "EndSession", true);
            }
            finally
            {
                this.CurrentUser = null;
                this.Session = null;
                this.SessionSys = null;
                this.AppSec = null;
                this.securityObjects = new HashSet<int>();
                this.StatusSys = null;
                this.Status = null;
                this.StatusTypeSys = null;
                this.PrevStatusSys = null;
                this.PrevStatus = null;
                DACurrentStatus.CurrentObject.Clear();
                DAUser.CurrentObject.Clear();
                DAStatus.CurrentObject.Clear();
                DAStatusType.CurrentObject.Clear();
                DALocation.CurrentObject.Clear();
                DAGroup.CurrentObject.Clear();
                DACompanySettings.CurrentObject.Clear();
            }
        }

        /// <summary>
        /// Reads the security objects the logged-in user's groups grant (eb_GetUserSecurity).
        /// </summary>
        public void GetUserSecurity()
        {
            DataSet ds = this.ExecuteDataSet(Global.DBGetUserSecurityObj, "UserSys", this.CurrentUser.UserSys,
                "OrganizationSys", this.CurrentUser.OrganizationSys);
            HashSet<int> objects = new HashSet<int>();
            foreach (DataRow row in ds.Tables[0].Rows)
                objects.Add(Convert.ToInt32(row["SecurityObjectSys"]));
            this.securityObjects = objects;
        }

        /// <summary>
        /// Whether the logged-in user has the right. With <paramref name="intranet"/> set, only
        /// users of an organisation with (true) or without (false) its own server have it; with
        /// <paramref name="organizationSys"/> set, only in that organisation.
        /// </summary>
        public bool CheckSecurityObject(SecurityObject securityObject, bool? intranet = null, int? organizationSys = null)
        {
            LoginCheckItem user = this.CurrentUser;
            if (user == null)
                return false;
            if (intranet.HasValue && user.Intranet != intranet.Value)
                return false;
            if (organizationSys.HasValue && user.OrganizationSys != organizationSys.Value)
                return false;
            return this.securityObjects.Contains((int)securityObject);
        }

        /// <summary>
        /// This computer's IPv4 addresses, separated by ';'.
        /// </summary>
        public static string GetMachineIPs()
        {
            List<string> addresses = new List<string>();
            try
            {
                foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (adapter.OperationalStatus != OperationalStatus.Up)
                        continue;
                    foreach (UnicastIPAddressInformation address in adapter.GetIPProperties().UnicastAddresses)
                        if (address.Address.AddressFamily == AddressFamily.InterNetwork && !addresses.Contains(address.Address.ToString()))
                            addresses.Add(address.Address.ToString());
                }
            }
            catch (NetworkInformationException)
            {
                addresses.Add(IPAddress.Loopback.ToString());
            }
            return List2String(addresses, ";");
        }

        /// <summary>
        /// The user name of the user an Azure AD account id is tied to (da_GetAzureADUser); null when
        /// it is tied to nobody.
        /// </summary>
        public string GetAzureAdUsername(string azureAdUniqueId)
        {
            DataSet ds = this.ExecuteDataSet(Global.DBda_GetAzureADUser, "AzureAdUniqueId", azureAdUniqueId);
            return ds.Tables[0].Rows.Count > 0 ? Convert.ToString(ds.Tables[0].Rows[0]["UserName"]) : null;
        }

        #endregion

        #region Organisation sign-up and license

        /// <summary>Whether the user name is taken (eb_CheckUserExists: UserExists 1 or 0).</summary>
        public DataSet AdminCheckUserExists(ArrayList<Item> parameters)
        {
            return this.ExecuteDataSet(Global.DBCheckUserExists, parameters);
        }

        /// <summary>
        /// Creates an organisation with its first administrator and default statuses
        /// (eb_OrganizationCreate); returns SytariaCustomerSys, OrganizationSys, UserName, Password.
        /// </summary>
        public DataSet AdminInsertOrganization(ArrayList<Item> parameters)
        {
            return this.ExecuteDataSet(Global.DBOrganizationCreate, parameters);
        }

        /// <summary>Reserves a customer number for a customer-hosted sign-up (eb_GetSytariaCustomerSys).</summary>
        public DataSet GetSytariaCustomerSys()
        {
            return this.ExecuteDataSet(Global.DBGetSytariaCustomerSys);
        }

        /// <summary>Writes the customer record of a customer-hosted sign-up (eb_InsertUpdateSytariaCustomer).</summary>
        public DataSet InsertUpdateSytariaCustomer(ArrayList<Item> parameters)
        {
            return this.ExecuteDataSet(Global.DBInsertUpdateSytariaCustomer, parameters);
        }

        /// <summary>Stores the customer's encrypted license (eb_UpdateLicenseInformation).</summary>
        public void UpdateLicenseInformation(int sytariaCustomerSys, string license)
        {
            this.ExecuteDataSet(Global.DBUpdateLicenseInformation, "SytariaCustomerSys", sytariaCustomerSys, "License", license);
        }

        /// <summary>Changes the organisation's telephone settings (eb_UpdateOrganizationSettings) and reads them again.</summary>
        public void UpdateOrganizationSettings(ArrayList<Item> parameters)
        {
            this.ExecuteDataSet(Global.DBUpdateOrganizationSettings, parameters);
            if (this.CurrentUser != null)
                DACompanySettings.CurrentObject.Reload(this);
        }

        /// <summary>An organisation's settings (eb_GetOrganizationSettings).</summary>
        public DataSet AdminGetOrganizationSettings(int organizationSys)
        {
            return this.ExecuteDataSet(Global.DBGetOrganizationSettings, "OrganizationSys", organizationSys);
        }

        #endregion
    }
}
