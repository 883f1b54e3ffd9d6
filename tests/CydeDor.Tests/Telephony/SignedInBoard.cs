using System;
using System.Data;
using CydeDor;
using HelperLibrary;
using Xunit;

namespace CydeDor.Tests
{
	/// <summary>
	/// The program's shared state signed in: EIOBoardData's board with a new organisation, its
	/// trial from the product's own sign-up (as GettingStartedForm does), and its administrator
	/// logged in. The database is the one App.config names on the host of the WebAddress setting.
	/// </summary>
	public static class SignedInBoard
	{
		private static readonly object sync = new object();

		public static DABoard Board
		{
			get
			{
				lock (sync)
				{
					if (EIOBoardData.DABoard == null || EIOBoardData.DABoard.CurrentUser == null)
						SignIn();
					return EIOBoardData.DABoard;
				}
			}
		}

		private static void SignIn()
		{
			SettingsManager.Init(null, null);
			DABoard board = new DABoard(SettingsManager.Settings, 1);
			EIOBoardData.DABoard = board;
			SettingsManager.DABoard = board;

			string stamp = DateTime.Now.ToString("yyyyMMddHHmmssfff");
			string userName = "phone" + stamp;
			const string password = "Pa55word!";
			DateTime expiration = DateTime.Now.AddDays(30).Date;
			DataSet created = board.AdminInsertOrganization(new ArrayList<Item>
			{
				new Item("strCompanyName", "Phones " + stamp), new Item("strCompanyDescription", null), new Item("intMaxUsers", 5),
				new Item("strExpirationDate", expiration), new Item("strFirstName", "Pat"), new Item("strLastName", "Phone"),
				new Item("strEmailAddress", "pat@example.invalid"), new Item("strUserName", userName), new Item("strPassword", password),
				new Item("Intranet", false), new Item("DontAddToSytariaCustomers", false), new Item("CreateLocal", false), new Item("AddUser", true)
			});
			EBLP.EBApplicationSecurity security = new EBLP.EBApplicationSecurity();
			security.AccountActive = true;
			security.BDemoTrial = true;
			security.DTExpirationDate = expiration;
			security.MaxOrgs = "<MAX_ORGS_VALUE>";
			security.IMaxUsers = 5;
			security.OrganizationName = "Phones " + stamp;
			security.OrganizationSys = created.Tables[0].Rows[0]["OrganizationSys"].ToString().Trim();
			security.BTimeCardFlag = true;
			security.DTTimeCardExpirationDate = security.DTSMSInboundExpirationDate = expiration;
			board.UpdateLicenseInformation(Convert.ToInt32(created.Tables[0].Rows[0]["SytariaCustomerSys"]), new EBLP.EBEncryption().Encrypt(security));

			DataSet session = board.LoginCheck_new(new ArrayList<Item>
			{
				new Item("IPv4Address", "127.0.0.1"), new Item("V10_3OrGreater", true), new Item("AzureAdLogin", false), new Item("UserName", userName),
				new Item("Password", password), new Item("WindowsAuthentication", false), new Item("InterfaceSys", 1)
			});
			Assert.True(Convert.ToBoolean(session.Tables[0].Rows[0]["Success"]));
			EIOBoardData.SetSessionStatus(ApplicationSessionStatus.LoggedIn);
		}
	}
}
