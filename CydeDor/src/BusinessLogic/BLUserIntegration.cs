/*
 * Turns data sets read through a DABoard into typed lists of sync types, user integrations and
 * admin users, then combines them to decide whether Azure AD settings should be shown. Each loader
 * reads only the first table of the returned DataSet, maps every row's named columns onto a new
 * object, and returns an empty list when the set is null, has no tables or has no rows.
 * ShowAzureSettings chains the loaders: it finds the sync type named "AzureAD", loads that
 * organization's integrations of that type, then asks for the admin users of each integration that
 * has an ID. It stops at the first non-empty result. The small classes after it are the row shapes
 * these loaders fill.
 */
using CydeDor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CydeDor.BusinessLogic
{
    public class BLUserIntegration
    {
        /// <summary>
        /// Data access object given to the constructor; every load in this class goes through it.
        /// </summary>
        private DABoard daBoard;
        public BLUserIntegration(DABoard daBoard)
        {
            this.daBoard = daBoard;
        }
        /// <summary>
        /// Maps each row's Name and UserIntegrationSyncTypeSys columns; the int cast throws if that
        /// column holds DBNull or a value of another type.
        /// </summary>
        public List<UserIntegrationSyncType> LoadUserIntegrationSyncTypes()
        {
            List<UserIntegrationSyncType> userIntegrationSyncTypes = new List<UserIntegrationSyncType>();

            DataSet ds = daBoard.LoadUserIntegrationSyncTypes();

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    UserIntegrationSyncType userSyncType = new UserIntegrationSyncType();
                    userSyncType.Name = dr["Name"].ToString();
                    userSyncType.UserIntegrationSyncTypeSys = (int)dr["UserIntegrationSyncTypeSys"];
                    userIntegrationSyncTypes.Add(userSyncType);
                }
            }

            return userIntegrationSyncTypes;
        }
        /// <summary>
        /// Private, so within this class only ShowAzureSettings calls it. The optional filters pass
        /// straight to DABoard, and Guid.Parse throws for IntegrationID text that is not a GUID,
        /// which ends the whole load with an exception.
        /// </summary>
        private List<UserIntegration> LoadUserIntegrations(int organizationSys, bool includeInactive = false, int? userSyncTypeSys = null)
        {
            List<UserIntegration> userIntegrations = new List<UserIntegration>();


            DataSet ds = daBoard.LoadUserIntegrations(organizationSys, includeInactive, userSyncTypeSys);


            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    UserIntegration userSyncType = new UserIntegration();
                    userSyncType.IntegrationID = Guid.Parse(dr["IntegrationID"].ToString());
                    userSyncType.UserIntegrationSys = (int)dr["UserIntegrationSys"];
                    userSyncType.UserSyncTypeSys = (int)dr["UserSyncTypeSys"];
                    userSyncType.OrganizationSys = (int)dr["OrganizationSys"];
                    userSyncType.IntegrationName = dr["IntegrationName"].ToString();
                    userIntegrations.Add(userSyncType);
                }
            }

            return userIntegrations;
        }
        /// <summary>
        /// A null integrationId is passed on to DABoard as it is. Only seven columns are read, so
        /// AccessControlUserId, IntegrationId, EmailAddress and UserTypeName keep their default
        /// values.
        /// </summary>
        public List<SyncUserInfoBasic> LoadAdminUsers(int organizationSys, string integrationId = null)
        {
            List<SyncUserInfoBasic> syncUsers = new List<SyncUserInfoBasic>();


            DataSet ds = daBoard.LoadAdminUsers(organizationSys, integrationId);


            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SyncUserInfoBasic SyncUserInfoBasic = new SyncUserInfoBasic();
                    SyncUserInfoBasic.ContactSys = (int)dr["ContactSys"];
                    SyncUserInfoBasic.UserSys = (int)dr["UserSys"];
                    SyncUserInfoBasic.OrganizationSys = (int)dr["OrganizationSys"];
                    SyncUserInfoBasic.FirstName = dr["FirstName"].ToString();
                    SyncUserInfoBasic.LastName = dr["LastName"].ToString();
                    SyncUserInfoBasic.UserName = dr["UserName"].ToString();
                    SyncUserInfoBasic.UserTypeSys = (int)dr["UserTypeSys"];
                    syncUsers.Add(SyncUserInfoBasic);
                }
            }

            return syncUsers;
        }
        /// <summary>
        /// Shows  the available Azure Active Directory settings for this Organization
        /// If users flagged as administrators are found, then we return true meaning we can show the admin login settings
        /// </summary>
        /// <returns></returns>
        public bool ShowAzureSettings(int organizationSys)
        {
            // Any exception in the chain below, including a missing sync type or a bad row, is
            // caught and reported as false.
            try
            {
                // The name match is exact and case-sensitive. When no sync type is named
                // "AzureAD", FirstOrDefault gives null, reading UserIntegrationSyncTypeSys throws,
                // and the catch returns false.
                int userSyncTypeSys = LoadUserIntegrationSyncTypes().Where(st => st.Name == "AzureAD").FirstOrDefault().UserIntegrationSyncTypeSys;
                List<UserIntegration> userSyncTypes = LoadUserIntegrations(organizationSys, userSyncTypeSys: userSyncTypeSys);

                if (userSyncTypes != null && userSyncTypes.Count > 0)
                {
                    foreach (UserIntegration us in userSyncTypes)
                    {
                        // Integrations without an ID are skipped, because the admin query takes
                        // the ID as text.
                        if (us.IntegrationID.HasValue)
                        {
                            List<SyncUserInfoBasic> adminUsers = LoadAdminUsers(organizationSys, us.IntegrationID.Value.ToString());
                            // One admin user in any integration is enough, and later integrations
                            // are not queried. For example, with three integrations where only the
                            // second has admins, the method returns true after two queries.
                            if (adminUsers.Count > 0)
                            {
                                return true;
                            }
                        }
                    }
                }


            }
            catch (Exception)
            {
                //Nothing critical can happen.
                return false;
            }

            // Reached when there are no integrations of that type or when none of them has an
            // admin user.
            return false;
        }


    }

    /// <summary>
    /// One row of the sync-type list: its key and its display name, such as "AzureAD".
    /// </summary>
    public class UserIntegrationSyncType
    {
        public int UserIntegrationSyncTypeSys { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// LoadUserIntegrations fills five of these properties and leaves UserSyncType, ClassName and
    /// AccessIntegrationPartnerSys unset.
    /// </summary>
    public class UserIntegration
    {

        public virtual int UserIntegrationSys { get; set; }
        public virtual int UserSyncTypeSys { get; set; }
        public virtual int OrganizationSys { get; set; }

        public string UserSyncType { get; set; }


        public string ClassName { get; set; }

        public virtual string IntegrationName { get; set; }
        /// <summary>
        /// Nullable; ShowAzureSettings checks HasValue before it uses the value.
        /// </summary>
        public virtual Guid? IntegrationID { get; set; }
        public virtual int? AccessIntegrationPartnerSys { get; set; }


    }


    /// <summary>
    /// Basic identity fields of a user; LoadAdminUsers fills all of them except UserTypeName.
    /// </summary>
    public class UserInfoBasic
    {
        public int UserSys { get; set; }
        public int ContactSys { get; set; }
        public int OrganizationSys { get; set; }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string UserName { get; set; }


        public int UserTypeSys { get; set; }
        public string UserTypeName { get; set; }

    }
    /// <summary>
    /// Adds sync-specific fields to the basic user fields.
    /// </summary>
    public class SyncUserInfoBasic : UserInfoBasic
    {
        public string AccessControlUserId { get; set; }
        public Guid IntegrationId { get; set; }

        public string EmailAddress { get; set; }

    }
}
