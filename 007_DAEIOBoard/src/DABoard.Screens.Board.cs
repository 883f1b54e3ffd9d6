using System;
using System.Collections;
using System.Data;
using System.Text;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor
{
	/// <summary>
	/// Status alerts, the roll call and the help desk e-mail.
	/// </summary>
	public partial class DABoard
	{
		/// <summary>
		/// Adds (Action "ADD") or removes ("REMOVE") a status alert of ContactSys on
		/// WatchedContactSys (IgnoreIdle, OneTime).
		/// </summary>
		public void InsertUpdateNotifications(IList items)
		{
			this.Run(Global.DBInsertUpdateNotifications, items);
		}

		/// <summary>
		/// Sets the people <paramref name="contactSys"/> gets status alerts of to exactly
		/// <paramref name="watchedContactSys"/>.
		/// </summary>
		public void InsertUpdateNotifications(int contactSys, IList watchedContactSys)
		{
			this.Run(Global.DBInsertUpdateNotifications, "Action", "SET", "ContactSys", contactSys, "WatchedContactSysList", List2String(watchedContactSys, ","));
		}

		/// <summary>
		/// Records a person's answer to the roll call (<paramref name="presentStatusType"/>);
		/// without a person or an answer the roll call of the whole organisation is cleared.
		/// </summary>
		public void AdminSetRollCallStatus(int? contactSys, int? presentStatusType, int? userSys)
		{
			this.Run(Global.DBUpdateRollCallStatus, "OrganizationSys", this.CurrentUser.OrganizationSys, "ContactSys", contactSys,
				"PresentStatusType", presentStatusType, "UserSys", userSys ?? this.CurrentUser.UserSys);
		}

		/// <summary>
		/// The body of an e-mail to the help desk: <paramref name="message"/> followed by who sends
		/// it, from which organisation, program version and server, and when.
		/// </summary>
		public string GenerateEmailBody(string message)
		{
			StringBuilder body = new StringBuilder(message ?? string.Empty).AppendLine().AppendLine();
			if (this.CurrentUser != null)
			{
				body.AppendLine("User: " + this.CurrentUser.FirstName + " " + this.CurrentUser.LastName + " (" + this.CurrentUser.UserName + ")");
				body.AppendLine("Organization: " + this.CurrentUser.OrgName + " (" + this.CurrentUser.OrganizationSys + ")");
			}
			if (this.DASettings != null)
			{
				body.AppendLine("Version: " + this.DASettings.Version);
				body.AppendLine("Server: " + this.DASettings.WebAddress);
			}
			body.AppendLine("Date: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
			return body.ToString();
		}
	}
}
