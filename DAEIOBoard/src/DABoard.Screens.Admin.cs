using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using CydeDor.BasicData;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// The administration screens: organisation filters, security groups, settings profiles,
    /// organisations, contact types, location status update rules, doors and work item colours.
    /// </summary>
    public partial class DABoard
    {
        /// <summary>
        /// The colours a status or work item status can take (ColorSys, ColorName, ColorCode).
        /// </summary>
        private const string DBGetStatusColors = "Exec eb_GetStatusColors ";

        #region Organisation filters

        /// <summary>
        /// An organisation's lists as the filter screen shows them, in this order: 0 locations,
        /// 1 groups, 2 statuses, 3 custom columns, 4 filters, 5 filter details, 6 column options,
        /// 7 resources, 8 customers, 9 note options, 10 filter custom columns, 11 column categories.
        /// </summary>
        public DataSet[] GetAllAtOnceLocations_Groups_Statuses_CColumns_Filters_FDetails_CCOptions_Resources_Customers_NOptions_FCColumns_CCategories(int organizationSys)
        {
            return new DataSet[]
            {
                this.Run(Global.DBGetOrganizationLocations, "OrganizationSys", organizationSys),
                this.Run(Global.DBGetOrganizationGroups, "OrganizationSys", organizationSys),
                this.Run(Global.DBGetAvailableStatuses, "OrganizationSys", organizationSys),
                this.Run(Global.DBGetCustomColumns, "OrganizationSys", organizationSys),
                this.Run(Global.DBGetOrganizationFilters, "OrganizationSys", organizationSys),
                this.Run(Global.DBGetOrganizationFilterDetails, "OrganizationSys", organizationSys),
                this.Run(Global.DBGetCustomColumnOptions, "OrganizationSys", organizationSys),
                this.Run(Global.DBGetResourceList, "OrganizationSys", organizationSys),
                this.Run(Global.DBGetAccounts, "OrganizationSys", organizationSys),
                this.Run(Global.DBGetOrganizationNotesOptions, "OrganizationSys", organizationSys),
                this.Run(Global.DBGetOrganizationFilterCustomColumns, "OrganizationSys", organizationSys),
                this.Run(Global.DBGetColumnCategories, "OrganizationSys", organizationSys)
            };
        }

        /// <summary>
        /// An organisation's lists as the organisation settings screen shows them, in this order:
        /// 0 locations, 1 groups, 2 statuses, 3 custom columns, 4 filters, 5 calendars,
        /// 6 column categories.
        /// </summary>
        public DataSet[] GetAllAtOnceLocations_Groups_Statuses_CustomColumns_Filters_Calendars_ColumnCategories(int organizationSys)
        {
            return new DataSet[]
            {
                this.Run(Global.DBGetOrganizationLocations, "OrganizationSys", organizationSys),
                this.Run(Global.DBGetOrganizationGroups, "OrganizationSys", organizationSys),
                this.Run(Global.DBGetAvailableStatuses, "OrganizationSys", organizationSys),
                this.Run(Global.DBGetCustomColumns, "OrganizationSys", organizationSys),
                this.Run(Global.DBGetOrganizationFilters, "OrganizationSys", organizationSys),
                this.Run(Global.DBGetCalendarHeaders, "OrganizationSys", organizationSys, "ContactSys", null),
                this.Run(Global.DBGetColumnCategories, "OrganizationSys", organizationSys)
            };
        }

        /// <summary>
        /// Adds a filter (null key) or changes one; the result holds its OrganizationFilterSys.
        /// </summary>
        public DataSet InsertUpdateOrganizationFilters(int? organizationFilterSys, string organizationFilterName, int organizationSys, string description,
            bool currentValue, bool allStatuses, bool allLocations, bool allGroups, bool allCustomColumns, bool allResources, bool allResourceTypes,
            bool allCustomers, bool allNoteOptions)
        {
            return this.Run(Global.DBInsertUpdateOrganizationFilters, "OrganizationFilterSys", organizationFilterSys,
                "OrganizationFilterName", organizationFilterName, "OrganizationSys", organizationSys, "Description", description,
                "CurrentValue", currentValue, "AllStatuses", allStatuses, "AllLocations", allLocations, "AllGroups", allGroups,
                "AllCustomColumns", allCustomColumns, "AllResources", allResources, "AllResourceTypes", allResourceTypes,
                "AllCustomers", allCustomers, "AllNoteOptions", allNoteOptions);
        }

        /// <summary>
        /// Replaces the detail rows of a filter with <paramref name="details"/>.
        /// </summary>
        public void InsertOrganizationFilterDetails(int organizationSys, int organizationFilterSys, List<BDOrganizationFilterDetail> details)
        {
            this.Run(Global.DBDeleteOrganizationFilterDetails, "OrganizationFilterSys", organizationFilterSys);
            if (details == null)
                return;
            foreach (BDOrganizationFilterDetail detail in details)
                this.Run(Global.DBInsertOrganizationFilterDetails, "OrganizationSys", organizationSys, "OrganizationFilterSys", organizationFilterSys,
                    "FilterDataTypeSys", detail.FilterDataTypeSys, "DataSys", detail.DataSys,
                    "CustomColumnSys", detail.CustomColumnSys > 0 ? (object)detail.CustomColumnSys : null);
        }

        /// <summary>
        /// Saves whether the filter takes every option of each list column.
        /// </summary>
        public void InsertUpdateOrganizationFilterCustomColumns(int organizationSys, int organizationFilterSys, List<BDOrganizationFilterCustomColumn> columns)
        {
            if (columns == null)
                return;
            foreach (BDOrganizationFilterCustomColumn column in columns)
                this.Run(Global.DBInsertUpdateOrganizationFilterCustomColumns, "OrganizationFilterCustomColumnSys",
                    column.OrganizationFilterCustomColumnSys > 0 ? (object)column.OrganizationFilterCustomColumnSys : null,
                    "OrganizationSys", organizationSys, "OrganizationFilterSys", organizationFilterSys, "CustomColumnSys", column.CustomColumnSys,
                    "AllCustomColumnOptions", column.AllCustomColumnOptions);
        }

        /// <summary>
        /// Deletes a filter with its details; <paramref name="currentValue"/> false (as the filter
        /// screen passes) marks it deleted.
        /// </summary>
        public void DeleteOrganizationFilters(int organizationSys, int organizationFilterSys, bool currentValue)
        {
            this.Run(Global.DBDeleteOrganizationFilters, "OrganizationSys", organizationSys, "OrganizationFilterSys", organizationFilterSys,
                "CurrentValue", currentValue);
        }

        #endregion

        #region Security groups and settings profiles

        /// <summary>
        /// The security data of an organisation: 0 the groups, 1 the objects of each group, 2 the
        /// objects, 3 the object folders. System groups are left out unless
        /// <paramref name="includeSystem"/>.
        /// </summary>
        public DataSet[] GetAllAtOnceGroupsAdministrations(int organizationSys, bool includeSystem)
        {
            return new DataSet[]
            {
                this.Run(Global.DBProcGetSecurityGroupList, "OrganizationSys", organizationSys, "IncludeSystem", includeSystem),
                this.Run(Global.DBProcGetGroupSecurityObjects, "OrganizationSys", organizationSys),
                this.Run(Global.DBProcGetSecurityObjectList),
                this.Run(Global.DBProcGetSecurityObjectsFoldersList)
            };
        }

        /// <summary>
        /// Adds a security group (null key) or renames one. The result row holds Result (1 done,
        /// 0 refused), Message and SecurityGroupSys.
        /// </summary>
        public DataSet InsertUpdateSecurityGroup(int? securityGroupSys, string securityGroup, int organizationSys)
        {
            return this.Run(Global.DBInsertUpdateSecurityGroup, "SecurityGroupSys", securityGroupSys, "SecurityGroup", securityGroup,
                "OrganizationSys", organizationSys);
        }

        /// <summary>
        /// Deletes a security group with its rights and memberships.
        /// </summary>
        public void DeleteSecurityGroup(int securityGroupSys)
        {
            this.Run(Global.DBDeleteSecurityGroup, "SecurityGroupSys", securityGroupSys);
        }

        /// <summary>
        /// Sets the rights of a security group to exactly <paramref name="securityObjects"/>.
        /// </summary>
        public void UpdateSecurityGroupObjects(int securityGroupSys, List<int> securityObjects)
        {
            this.Run(Global.DBClearSecurityGroupObjects, "SecurityGroupSys", securityGroupSys);
            foreach (int securityObjectSys in securityObjects)
                this.Run(Global.DBInsertUpdateSecurityGroupObjects, "SecurityGroupSys", securityGroupSys, "SecurityObjectSys", securityObjectSys);
        }

        /// <summary>
        /// The lists a settings profile maps to: 0 locations, 1 groups, 2 security groups.
        /// </summary>
        public DataSet[] GetAllAtOnceLocations_Groups_SecurityObjects(int organizationSys)
        {
            return new DataSet[]
            {
                this.Run(Global.DBGetOrganizationLocations, "OrganizationSys", organizationSys),
                this.Run(Global.DBGetOrganizationGroups, "OrganizationSys", organizationSys),
                this.Run(Global.DBProcGetSecurityGroupList, "OrganizationSys", organizationSys, "IncludeSystem", true)
            };
        }

        /// <summary>
        /// The settings profiles of an organisation, by precedence.
        /// </summary>
        public DataSet GetOrgUserSettingsProfiles(int organizationSys)
        {
            return this.Run(Global.DBGetOrgUserSettingsProfiles, "OrganizationSys", organizationSys);
        }

        /// <summary>
        /// Adds a settings profile (null key) or changes one; <paramref name="delete"/> removes it.
        /// </summary>
        public DataSet InsertUpdateOrgUserSettingsProfile(int? orgUserSettingsProfileSys, int organizationSys, string profileName, int precedence, bool delete)
        {
            return this.Run(Global.DBInsertUpdateOrgUserSettingsProfile, "OrgUserSettingsProfileSys", orgUserSettingsProfileSys,
                "OrganizationSys", organizationSys, "ProfileName", profileName, "Precedence", precedence, "Delete", delete);
        }

        /// <summary>
        /// The keys (LookupSys) a profile is mapped to, of one kind: 1 users, 2 groups, 3 locations,
        /// 4 security groups.
        /// </summary>
        public DataSet GetMappedProfiles(int orgUserSettingsProfileSys, int lookupTypeSys)
        {
            return this.Run(Global.DBGetMappedProfiles, "OrgUserSettingsProfileSys", orgUserSettingsProfileSys, "LookupTypeSys", lookupTypeSys);
        }

        /// <summary>
        /// Maps (<paramref name="bind"/>) or unmaps a profile to a user, group, location or security
        /// group.
        /// </summary>
        public void InsertUpdateOrgUserSettingsProfileMap(int orgUserSettingsProfileSys, int lookupTypeSys, int lookupSys, bool bind, int organizationSys)
        {
            this.Run(Global.DBInsertUpdateOrgUserSettingsProfileMap, "OrgUserSettingsProfileSys", orgUserSettingsProfileSys,
                "LookupTypeSys", lookupTypeSys, "LookupSys", lookupSys, "Bind", bind, "OrganizationSys", organizationSys);
        }

        #endregion

        #region Organisations and contact types

        /// <summary>
        /// Renames an organisation.
        /// </summary>
        public void AdminUpdateOrganization(int organizationSys, string name)
        {
            this.Run(Global.DBUpdateOrganization, "OrganizationSys", organizationSys, "Name", name, "CurrentValue", true);
        }

        /// <summary>
        /// Deletes an organisation (it is marked deleted and no longer listed).
        /// </summary>
        public void AdminDeleteOrganization(int organizationSys)
        {
            this.Run(Global.DBUpdateOrganization, "OrganizationSys", organizationSys, "Name", null, "CurrentValue", false);
        }

        /// <summary>
        /// The contact types (account representative types) of an organisation.
        /// </summary>
        public DataSet AdminGetAccountRepresentativeTypes(int organizationSys)
        {
            return this.Run(Global.DBGetAccountRepresentativeTypes, "OrganizationSys", organizationSys);
        }

        /// <summary>
        /// Adds (key -1), renames or, with CurrentValue 0, deletes a contact type.
        /// </summary>
        public void AdminInsertUpdateRepresentativeTypes(IList items)
        {
            this.Run(Global.DBInsertUpdateRepresentativeTypes, items);
        }

        #endregion

        #region Location status update rules

        /// <summary>
        /// The location status update rules of an organisation, in sequence.
        /// </summary>
        public DataSet AdminGetLocationStatusUpdateRules(int organizationSys)
        {
            return this.Run(Global.DBGetLocationStatusUpdateRules, "OrganizationSys", organizationSys);
        }

        /// <summary>
        /// A rule (first row: NewStatus, AnyCurrentLocation, AnyCurrentStatus,
        /// AutomaticUpdatesOnly) with one row per location or status it applies to (InfoType,
        /// InfoSys, InfoName).
        /// </summary>
        public DataSet AdminGetLocationStatusUpdateRuleInfo(int locationStatusUpdateRuleSys)
        {
            return this.Run(Global.DBGetLocationStatusUpdateRuleInfo, "LocationStatusUpdateRuleSys", locationStatusUpdateRuleSys);
        }

        /// <summary>
        /// The statuses of an organisation.
        /// </summary>
        public DataSet AdminGetAvailableStatuses(int organizationSys)
        {
            return this.Run(Global.DBGetAvailableStatuses, "OrganizationSys", organizationSys);
        }

        /// <summary>
        /// The locations of an organisation.
        /// </summary>
        public DataSet AdminGetOrganizationLocations(int organizationSys)
        {
            return this.Run(Global.DBGetOrganizationLocations, "OrganizationSys", organizationSys);
        }

        /// <summary>
        /// Adds a rule; the result holds its LocationStatusUpdateRuleSys.
        /// </summary>
        public DataSet AdminInsertLocationStatusUpdateRules(string ruleName, int newStatusSys, int sequence, int anyCurrentLocation, int anyCurrentStatus,
            int organizationSys, int automaticUpdatesOnly)
        {
            return this.Run(Global.DBInsertUpdateLocationStatusUpdateRules, "LocationStatusUpdateRuleSys", null, "LocationStatusUpdateRuleName", ruleName,
                "NewStatusSys", newStatusSys, "Sequence", sequence, "AnyCurrentLocation", anyCurrentLocation, "AnyCurrentStatus", anyCurrentStatus,
                "OrganizationSys", organizationSys, "AutomaticUpdatesOnly", automaticUpdatesOnly, "CurrentValue", true);
        }

        /// <summary>
        /// Changes a rule.
        /// </summary>
        public void AdminUpdateLocationStatusUpdateRules(int ruleSys, string ruleName, int newStatusSys, int sequence, int anyCurrentLocation,
            int anyCurrentStatus, int automaticUpdatesOnly)
        {
            this.Run(Global.DBInsertUpdateLocationStatusUpdateRules, "LocationStatusUpdateRuleSys", ruleSys, "LocationStatusUpdateRuleName", ruleName,
                "NewStatusSys", newStatusSys, "Sequence", sequence, "AnyCurrentLocation", anyCurrentLocation, "AnyCurrentStatus", anyCurrentStatus,
                "OrganizationSys", null, "AutomaticUpdatesOnly", automaticUpdatesOnly, "CurrentValue", true);
        }

        /// <summary>
        /// Deletes a rule.
        /// </summary>
        public void AdminDeleteLocationStatusUpdateRules(int ruleSys)
        {
            this.Run(Global.DBInsertUpdateLocationStatusUpdateRules, "LocationStatusUpdateRuleSys", ruleSys, "CurrentValue", false);
        }

        /// <summary>
        /// Removes every location and status a rule applies to.
        /// </summary>
        public void AdminDeleteLocationStatusUpdateRuleInfo(int ruleSys)
        {
            this.Run(Global.DBInsertUpdateLocationStatusUpdateRuleInfo, "LocationStatusUpdateRuleSys", ruleSys, "InfoType", null, "InfoSys", null);
        }

        /// <summary>
        /// Adds a location (InfoType 1) or status (InfoType 2) a rule applies to.
        /// </summary>
        public void AdminInsertLocationStatusUpdateRuleInfo(int ruleSys, int infoType, int infoSys)
        {
            this.Run(Global.DBInsertUpdateLocationStatusUpdateRuleInfo, "LocationStatusUpdateRuleSys", ruleSys, "InfoType", infoType, "InfoSys", infoSys);
        }

        /// <summary>
        /// Swaps the sequence of two rules.
        /// </summary>
        public void AdminSwitchLocationStatusUpdateSequences(int firstRuleSys, int secondRuleSys)
        {
            this.Run(Global.DBSwitchLocationStatusUpdateSequences, "FirstRuleSys", firstRuleSys, "SecondRuleSys", secondRuleSys);
        }

        #endregion

        #region Doors and work item status colours

        /// <summary>
        /// The doors of an organisation.
        /// </summary>
        public DataSet GetDoors(int organizationSys)
        {
            return this.Run(Global.DBGetDoors, "OrganizationSys", organizationSys);
        }

        /// <summary>
        /// Adds a door (null key) or changes one; -1 means no location or status. The result row's
        /// DoorExists is 1 when another door has the ID (nothing is saved), else DoorSys is the key.
        /// </summary>
        public DataSet InsertUpdateDoors(int? doorSys, string doorName, string doorId, int locationSys, int statusSys, int organizationSys)
        {
            return this.Run(Global.DBInsertUpdateDoors, "DoorSys", doorSys, "DoorName", doorName, "DoorId", doorId, "LocationSys", locationSys,
                "StatusSys", statusSys, "OrganizationSys", organizationSys);
        }

        /// <summary>
        /// Deletes a door.
        /// </summary>
        public void DeleteDoor(int doorSys, int organizationSys)
        {
            this.Run(Global.DBDeleteDoor, "DoorSys", doorSys, "OrganizationSys", organizationSys);
        }

        /// <summary>
        /// The locations and statuses of an organisation, in that order.
        /// </summary>
        public DataSet[] GetAllAtOnceLocations_Statuses(int organizationSys)
        {
            return new DataSet[]
            {
                this.Run(Global.DBGetOrganizationLocations, "OrganizationSys", organizationSys),
                this.Run(Global.DBGetAvailableStatuses, "OrganizationSys", organizationSys)
            };
        }

        /// <summary>
        /// The colours a status can take.
        /// </summary>
        public DataSet GetStatusColors(int organizationSys)
        {
            return this.Run(DBGetStatusColors, "OrganizationSys", organizationSys);
        }

        /// <summary>
        /// The work item statuses of an organisation with their colours.
        /// </summary>
        public DataSet GetWorkItemStatusColors(int organizationSys)
        {
            return this.Run(Global.DBGetWorkItemStatusesColors, "OrganizationSys", organizationSys);
        }

        /// <summary>
        /// Sets the colour of a work item status (WorkItemStatusTypeSys, OrganizationSys,
        /// ColorCode as "RRGGBB").
        /// </summary>
        public void UpdateWorkItemStatusColor(IList items)
        {
            this.Run(Global.DBUpdateWorkItemStatusColor, items);
        }

        #endregion
    }
}
