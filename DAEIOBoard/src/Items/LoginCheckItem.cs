/*
 * Holds the user read from a LoginCheck result and keeps the result itself alongside. The row
 * constructor fills the properties from the first row of the first table; the parameterless one
 * leaves them for the caller to set. Ext is the only property that reports changes, through a
 * static event that fires for every instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using HelperLibrary;

namespace CydeDor.Items
{
    /// <summary>
    /// The logged-in user as LoginCheck returned it, with its organisation and the result itself.
    /// </summary>
    public class LoginCheckItem
    {
        /// <summary>Raised when the user's extension changes.</summary>
        public static event EventHandler<EventArgs<string>> ExtChanged;

        private string ext;

        public int ContactSys { get; set; }
        public int UserSys { get; set; }
        public int OrganizationSys { get; set; }
        public int PrimaryOrganizationSys { get; set; }
        public int? OrganizationLocationSys { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
        public string Phone { get; set; }
        public string OrgName { get; set; }
        public bool Intranet { get; set; }
        public bool? Healthcare { get; set; }
        public bool? PhoneStatus { get; set; }
        public int? CallHistorySys { get; set; }

        /// <summary>The groups the user belongs to.</summary>
        public List<int> GroupSysList { get; set; } = new List<int>();

        /// <summary>The LoginCheck result the user was read from.</summary>
        public DataSet DataSet { get; set; }

        /// <summary>The user's telephone extension.</summary>
        public string Ext
        {
            get { return ext; }
            set
            {
                // Setting the same value again raises nothing. The handler is copied first, so a
                // handler removed at that moment cannot cause a call on null.
                if (ext == value)
                    return;
                ext = value;
                EventHandler<EventArgs<string>> handler = ExtChanged;
                if (handler != null)
                    handler(this, new EventArgs<string>(value));
            }
        }

        public LoginCheckItem() { }

        /// <summary>
        /// The user of a successful LoginCheck result (first row of the first table).
        /// </summary>
        public LoginCheckItem(DataSet ds, string password)
        {
            // Throws when the result has no table or no row. Columns read with plain
            // Convert.ToInt32 or Convert.ToBoolean must not be DBNull, because that would throw.
            // Convert.ToString turns DBNull into an empty string.
            DataRow row = ds.Tables[0].Rows[0];
            DataSet = ds;
            Password = password;
            ContactSys = Convert.ToInt32(row["ContactSys"]);
            UserSys = Convert.ToInt32(row["UserSys"]);
            OrganizationSys = Convert.ToInt32(row["OrganizationSys"]);
            PrimaryOrganizationSys = Convert.ToInt32(row["PrimaryOrganizationSys"]);
            OrganizationLocationSys = row["OrganizationLocationSys"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["OrganizationLocationSys"]);
            UserName = Convert.ToString(row["UserName"]);
            FirstName = Convert.ToString(row["FirstName"]);
            LastName = Convert.ToString(row["LastName"]);
            EmailAddress = Convert.ToString(row["EmailAddress"]);
            Phone = Convert.ToString(row["Phone"]);
            // The field is set directly, so loading a user does not raise ExtChanged.
            ext = Convert.ToString(row["Ext"]);
            OrgName = Convert.ToString(row["OrgName"]);
            Intranet = Convert.ToBoolean(row["Intranet"]);
            Healthcare = row["Healthcare"] == DBNull.Value ? (bool?)null : Convert.ToBoolean(row["Healthcare"]);
            PhoneStatus = row["PhoneStatus"] == DBNull.Value ? (bool?)null : Convert.ToBoolean(row["PhoneStatus"]);
            CallHistorySys = row["CallHistorySys"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["CallHistorySys"]);
        }

        public override string ToString()
        {
            // Trimmed so that a missing name leaves no stray space: FirstName "Ann" with an empty
            // LastName gives "Ann".
            return string.Format("{0} {1}", FirstName, LastName).Trim();
        }
    }
}
