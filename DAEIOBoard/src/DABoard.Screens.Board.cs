using System;
using System.Collections;
using System.Data;
using System.Text;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// Status alerts, group moves, organisation user settings, the roll call and the help desk
    /// e-mail.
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
        /// The people of an organisation (eb_GetContactList), or one of them.
        /// </summary>
        public DataSet GetContactList(int organizationSys, int? contactSys)
        {
            return this.Run(Global.DBGetContactList, "OrganizationSys", organizationSys, "ContactSys", contactSys);
        }

        /// <summary>
        /// Moves a person to exactly one group (none when <paramref name="groupSys"/> is not
        /// positive).
        /// </summary>
        public void AdminMoveContactToGroup(UserInfo contact, int groupSys)
        {
            this.Run(Global.DBContactGroupsRemove, "ContactSys", contact.ContactSys, "GroupSys", null);
            if (groupSys > 0)
                this.Run(Global.DBContactGroupsAdd, "ContactSys", contact.ContactSys, "GroupSys", groupSys);
        }

        /// <summary>
        /// Puts a person in a group (<paramref name="member"/>) or takes them out of it, keeping
        /// their other groups.
        /// </summary>
        public void AdminSetContactGroup(UserInfo contact, int groupSys, bool member)
        {
            this.Run(member ? Global.DBContactGroupsAdd : Global.DBContactGroupsRemove, "ContactSys", contact.ContactSys, "GroupSys", groupSys);
        }

        /// <summary>
        /// The groups of the settings tree.
        /// </summary>
        public DataSet GetSettingGroups()
        {
            return this.Run(Global.DBProcGetSettingGroups);
        }

        /// <summary>
        /// Every setting with the value and lock an organisation (or one of its settings profiles)
        /// gives it.
        /// </summary>
        public DataSet GetOrganizationUserSettings(int organizationSys, int? orgUserSettingsProfileSys)
        {
            return this.Run(Global.DBProcGetOrganizationUserSettings, "OrganizationSys", organizationSys, "OrgUserSettingsProfileSys", orgUserSettingsProfileSys);
        }

        /// <summary>
        /// Gives the organisation's (or profile's) value and lock of each setting.
        /// </summary>
        public void InsertUpdateOrganizationUserSetting(int organizationSys, int? orgUserSettingsProfileSys, ISettingItemDB[] settings)
        {
            foreach (ISettingItemDB setting in settings)
                this.Run(Global.DBProcInsertUpdateOrganizationUserSetting, "OrganizationSys", organizationSys, "OrgUserSettingsProfileSys", orgUserSettingsProfileSys,
                    "SettingType", (int)setting.SettingType, "SettingValue", setting.OrganizationUserSettingValue, "Locked", setting.Locked);
        }

        /// <summary>
        /// Removes the organisation's (or profile's) value of each setting.
        /// </summary>
        public void DeleteOrganizationUserSetting(int organizationSys, int? orgUserSettingsProfileSys, ISettingItemDB[] settings)
        {
            foreach (ISettingItemDB setting in settings)
                this.Run(Global.DBProcDeleteOrganizationUserSetting, "OrganizationSys", organizationSys, "OrgUserSettingsProfileSys", orgUserSettingsProfileSys,
                    "SettingType", (int)setting.SettingType);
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
