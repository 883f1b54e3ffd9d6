/*
 * Exercises the administration calls of DABoard against the board of the shared ScreensFixture.
 * Each test creates a record with an insert-or-update call, reads it back through the query a
 * screen uses, then deletes or deactivates it and checks that it is gone. Insert calls take null
 * or -1 as the key to create a row; passing a stored key updates that row instead. All tests in
 * the collection share one database, so most of them remove or restore what they change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using GlobalLibrary;
using HelperLibrary;
using Xunit;

namespace DAEIOBoard.Screens.Tests
{
    /// <summary>
    /// The administration screens: filters, security groups, settings profiles, doors, location
    /// status update rules, contact types, organisations and work item colours.
    /// </summary>
    [Collection(ScreensCollection.Name)]
    public class AdministrationTests
    {
        /// <summary>
        /// xUnit injects the same instance into every class of ScreensCollection, so the board, its
        /// session and the stored data last across tests.
        /// </summary>
        private readonly ScreensFixture fixture;

        public AdministrationTests(ScreensFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Loads every list the filter screens need in one call. Going by the order in the method
        /// name, index 2 holds statuses, 4 filters and 5 filter details, and the tests below rely
        /// on those indexes.
        /// </summary>
        private DataSet[] FilterData()
        {
            return fixture.Board.GetAllAtOnceLocations_Groups_Statuses_CColumns_Filters_FDetails_CCOptions_Resources_Customers_NOptions_FCColumns_CCategories(fixture.OrganizationSys);
        }

        [Fact]
        public void OrganizationFilter_RoundTrip()
        {
            DABoard board = fixture.Board;
            int org = fixture.OrganizationSys;
            // Takes the two lowest status keys in ascending order, for example 3 and 5 give [3,
            // 5]; this array is what the detail lookup must return at the end.
            int[] statuses = FilterData()[2].Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["StatusSys"])).OrderBy(x => x).Take(2).ToArray();
            // A null key creates the filter; the assertions below expect AllStatuses off and
            // AllLocations on from these flags.
            int filter = Convert.ToInt32(board.InsertUpdateOrganizationFilters(null, "Front desk", org, "Desk statuses", true, false, true, true, true, true, true, true, true)
                .Tables[0].Rows[0]["OrganizationFilterSys"]);
            // Ticked later, the smaller key is stored after the larger; FiltersUC finds ticks by BinarySearch.
            board.InsertOrganizationFilterDetails(org, filter, statuses.OrderByDescending(x => x).Select(status => new BDOrganizationFilterDetail(0, filter, (int)FilterDataTypes.Statuses, status, 0)).ToList());

            DataSet[] data = FilterData();
            BDOrganizationFilter saved = DataAccessBase<BDOrganizationFilter>.StaticListFromDataSet(data[4]).Single(x => x.OrganizationFilterSys == filter);
            Assert.False(saved.AllStatuses);
            Assert.True(saved.AllLocations);
            // FilterDataSys must return this filter's status keys in ascending order even though
            // they were stored descending, so the comparison with the sorted array holds.
            Assert.Equal(statuses, DAOrganizationFilterDetail.FilterDataSys(filter, FilterDataTypes.Statuses, null,
                DataAccessBase<BDOrganizationFilterDetail>.StaticListFromDataSet(data[5])));

            // Deleting the filter is expected to take its detail rows with it, which is checked
            // against data[5].
            board.DeleteOrganizationFilters(org, filter, false);

            data = FilterData();
            Assert.DoesNotContain(DataAccessBase<BDOrganizationFilter>.StaticListFromDataSet(data[4]), x => x.OrganizationFilterSys == filter);
            Assert.DoesNotContain(DataAccessBase<BDOrganizationFilterDetail>.StaticListFromDataSet(data[5]), x => x.OrganizationFilterSys == filter);
        }

        [Fact]
        public void SecurityGroup_RoundTrip_AndADuplicateNameIsRefused()
        {
            DABoard board = fixture.Board;
            // A null key creates the group and Result 1 marks success; a second insert with the
            // same name in the same organisation must give Result 0.
            DataRow created = board.InsertUpdateSecurityGroup(null, "Night desk", fixture.OrganizationSys).Tables[0].Rows[0];
            Assert.Equal(1, (int)created["Result"]);
            int group = (int)created["SecurityGroupSys"];
            Assert.Equal(0, (int)board.InsertUpdateSecurityGroup(null, "Night desk", fixture.OrganizationSys).Tables[0].Rows[0]["Result"]);

            // UpdateSecurityGroupObjects replaces the whole object set rather than adding to it,
            // so after the second call only EBViewReporting remains, as the data[1] check proves.
            board.UpdateSecurityGroupObjects(group, new List<int> { (int)SecurityObject.EBUserManager, (int)SecurityObject.EBViewReporting });
            board.UpdateSecurityGroupObjects(group, new List<int> { (int)SecurityObject.EBViewReporting });

            // By the reads below, data[0] holds the groups, data[1] the links from groups to
            // objects and data[2] the security objects themselves.
            DataSet[] data = board.GetAllAtOnceGroupsAdministrations(fixture.OrganizationSys, true);
            Assert.Contains(data[0].Tables[0].Rows.Cast<DataRow>(), r => (int)r["SecurityGroupSys"] == group && (string)r["SecurityGroup"] == "Night desk");
            Assert.Equal(new[] { (int)SecurityObject.EBViewReporting },
                data[1].Tables[0].Rows.Cast<DataRow>().Where(r => (int)r["SecurityGroupSys"] == group).Select(r => (int)r["SecurityObjectSys"]));
            Assert.Contains(data[2].Tables[0].Rows.Cast<DataRow>(), r => (int)r["SecurityObjectSys"] == (int)SecurityObject.EBViewReporting);

            board.DeleteSecurityGroup(group);
            Assert.DoesNotContain(board.GetAllAtOnceGroupsAdministrations(fixture.OrganizationSys, true)[0].Tables[0].Rows.Cast<DataRow>(), r => (int)r["SecurityGroupSys"] == group);
        }

        [Fact]
        public void SettingsProfileAndItsMapping_RoundTrip()
        {
            DABoard board = fixture.Board;
            // The new profile's key is the first column of the first row; the precedence of 60 is
            // read back unchanged.
            int profile = Convert.ToInt32(board.InsertUpdateOrgUserSettingsProfile(null, fixture.OrganizationSys, "Night shift", 60, false).Tables[0].Rows[0][0]);
            // The true flag adds the mapping for the fixture user under the same 1 that
            // GetMappedProfiles is queried with; the same call with false removes it.
            board.InsertUpdateOrgUserSettingsProfileMap(profile, 1, fixture.UserSys, true, fixture.OrganizationSys);

            Assert.Contains(board.GetOrgUserSettingsProfiles(fixture.OrganizationSys).Tables[0].Rows.Cast<DataRow>(),
                r => (int)r["OrgUserSettingsProfileSys"] == profile && (string)r["ProfileName"] == "Night shift" && (int)r["Precedence"] == 60);
            Assert.Equal(new[] { fixture.UserSys }, board.GetMappedProfiles(profile, 1).Tables[0].Rows.Cast<DataRow>().Select(r => (int)r["LookupSys"]));

            board.InsertUpdateOrgUserSettingsProfileMap(profile, 1, fixture.UserSys, false, fixture.OrganizationSys);
            Assert.Empty(board.GetMappedProfiles(profile, 1).Tables[0].Rows);
            // The same upsert with its last flag true drops the profile from
            // GetOrgUserSettingsProfiles.
            board.InsertUpdateOrgUserSettingsProfile(profile, fixture.OrganizationSys, "Night shift", 60, true);
            Assert.DoesNotContain(board.GetOrgUserSettingsProfiles(fixture.OrganizationSys).Tables[0].Rows.Cast<DataRow>(), r => (int)r["OrgUserSettingsProfileSys"] == profile);
        }

        [Fact]
        public void Door_RoundTrip_AndATakenIdIsRefused()
        {
            DABoard board = fixture.Board;
            // DoorExists reads 0 for a newly saved door and 1 when another door in the
            // organisation already uses the ID D-1. Going through ToString lets the compare ignore
            // the column's type.
            DataRow saved = board.InsertUpdateDoors(null, "Main entrance", "D-1", -1, -1, fixture.OrganizationSys).Tables[0].Rows[0];
            Assert.Equal("0", saved["DoorExists"].ToString());
            Assert.Equal("1", board.InsertUpdateDoors(null, "Back door", "D-1", -1, -1, fixture.OrganizationSys).Tables[0].Rows[0]["DoorExists"].ToString());

            // Single() holds only if the refused insert added no row and the organisation held no
            // other doors.
            BDDoor door = board.GetDoors(fixture.OrganizationSys).Tables[0].ToList<BDDoor>(false).Single();
            Assert.Equal("Main entrance", door.Name);
            Assert.Equal(-1, door.StatusSys);

            board.DeleteDoor(door.DoorSys, door.OrganizationSys);
            Assert.Empty(board.GetDoors(fixture.OrganizationSys).Tables[0].Rows);
        }

        [Fact]
        public void LocationStatusUpdateRules_RoundTrip()
        {
            DABoard board = fixture.Board;
            // Rows 1 and 0 serve as the outgoing and incoming status, so the organisation needs at
            // least two available statuses.
            DataTable statuses = board.AdminGetAvailableStatuses(fixture.OrganizationSys).Tables[0];
            int outStatus = (int)statuses.Rows[1]["StatusSys"];
            int inStatus = (int)statuses.Rows[0]["StatusSys"];
            int first = (int)board.AdminInsertLocationStatusUpdateRules("Leaving", outStatus, 1, 1, 0, fixture.OrganizationSys, 0).Tables[0].Rows[0]["LocationStatusUpdateRuleSys"];
            int second = (int)board.AdminInsertLocationStatusUpdateRules("Arriving", inStatus, 2, 1, 0, fixture.OrganizationSys, 1).Tables[0].Rows[0]["LocationStatusUpdateRuleSys"];
            // Attaches the incoming status as info to the first rule. The read joins the names:
            // NewStatus is the rule's own status (Rows[1]) and InfoName the info status (Rows[0]).
            board.AdminInsertLocationStatusUpdateRuleInfo(first, 2, inStatus);

            DataTable info = board.AdminGetLocationStatusUpdateRuleInfo(first).Tables[0];
            Assert.Equal(statuses.Rows[1]["Status"], info.Rows[0]["NewStatus"]);
            Assert.Equal(statuses.Rows[0]["Status"], info.Rows[0]["InfoName"]);
            // Swapping the two sequence values reverses the order in which the rules are read
            // back.
            board.AdminSwitchLocationStatusUpdateSequences(first, second);
            Assert.Equal(new[] { second, first }, board.AdminGetLocationStatusUpdateRules(fixture.OrganizationSys).Tables[0].Rows.Cast<DataRow>()
                .Select(r => (int)r["LocationStatusUpdateRuleSys"]));

            board.AdminDeleteLocationStatusUpdateRuleInfo(first);
            // Deleting the info keeps the rule, so the read still returns a row, but InfoSys comes
            // back as DBNull.
            Assert.Equal(DBNull.Value, board.AdminGetLocationStatusUpdateRuleInfo(first).Tables[0].Rows[0]["InfoSys"]);
            board.AdminDeleteLocationStatusUpdateRules(first);
            board.AdminDeleteLocationStatusUpdateRules(second);
            // Empty holds only because the organisation had no rules besides these two.
            Assert.Empty(board.AdminGetLocationStatusUpdateRules(fixture.OrganizationSys).Tables[0].Rows);
        }

        [Fact]
        public void ContactType_RoundTrip()
        {
            DABoard board = fixture.Board;
            // The items act as named parameters: a key of -1 creates a type, and CurrentValue 1
            // keeps it listed.
            ArrayList<Item> type = new ArrayList<Item>
            {
                new Item("OrganizationSys", fixture.OrganizationSys), new Item("AccountRepresentativeDescription", "Billing"),
                new Item("UserSys", fixture.UserSys), new Item("AccountRepresentativeTypeSys", -1), new Item("CurrentValue", 1)
            };
            board.AdminInsertUpdateRepresentativeTypes(type);
            DataRow saved = board.AdminGetAccountRepresentativeTypes(fixture.OrganizationSys).Tables[0].Rows.Cast<DataRow>()
                .Single(r => (string)r["AccountRepresentativeDescription"] == "Billing");

            // Items 3 and 4 are replaced by position, which reuses the list as an update. The
            // saved key picks the row, and CurrentValue 0 removes it from the list query.
            type[3] = new Item("AccountRepresentativeTypeSys", saved["AccountRepresentativeTypeSys"]);
            type[4] = new Item("CurrentValue", 0);
            board.AdminInsertUpdateRepresentativeTypes(type);
            Assert.DoesNotContain(board.AdminGetAccountRepresentativeTypes(fixture.OrganizationSys).Tables[0].Rows.Cast<DataRow>(),
                r => (string)r["AccountRepresentativeDescription"] == "Billing");
        }

        [Fact]
        public void OrganizationRename_IsReadBackByTheCachedList()
        {
            // The cached name is kept, falling back to the fixture's name, so the rename can be
            // undone for later tests.
            string name = DAOrganization.CurrentObject.ItemBySys(fixture.OrganizationSys)?.Name;
            fixture.Board.AdminUpdateOrganization(fixture.OrganizationSys, "Renamed Ltd");
            // Reload re-reads the organisations from the board, so ItemBySys reflects the stored
            // rename.
            DAOrganization.CurrentObject.Reload(fixture.Board);
            Assert.Equal("Renamed Ltd", DAOrganization.CurrentObject.ItemBySys(fixture.OrganizationSys).Name);
            fixture.Board.AdminUpdateOrganization(fixture.OrganizationSys, name ?? fixture.OrganizationName);
        }

        [Fact]
        public void WorkItemStatusColor_IsStoredAndRead()
        {
            DABoard board = fixture.Board;
            // The colour table must hold exactly one row named Red. Its ColorCode is sent, and the
            // matching ColorSys is expected to be stored for work item status type 2.
            DataTable colors = board.GetStatusColors(fixture.OrganizationSys).Tables[0];
            DataRow red = colors.Rows.Cast<DataRow>().Single(r => (string)r["ColorName"] == "Red");
            ArrayList<Item> change = new ArrayList<Item>
            {
                new Item("WorkItemStatusTypeSys", 2), new Item("OrganizationSys", fixture.OrganizationSys), new Item("ColorCode", red["ColorCode"])
            };
            board.UpdateWorkItemStatusColor(change);

            DataRow status = board.GetWorkItemStatusColors(fixture.OrganizationSys).Tables[0].Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["WorkItemStatusTypeSys"]) == 2);
            Assert.Equal(red["ColorSys"].ToString(), status["ColorSys"].ToString());
            // The DAWorkItemStatus cache is reloaded so that its entry for type 2 carries the new
            // colour code.
            DAWorkItemStatus.CurrentObject.Reload(board);
            Assert.Equal((string)red["ColorCode"], DAWorkItemStatus.CurrentObject.ItemBySys(2).ColorCode);
        }

        [Fact]
        public void GroupMembership_IsSetAndMoved()
        {
            DABoard board = fixture.Board;
            // Going by the method name, index 1 holds the groups; the first group is used.
            int group = (int)board.GetAllAtOnceLocations_Groups_SecurityObjects(fixture.OrganizationSys)[1].Tables[0].Rows[0]["GroupSys"];
            UserInfo me = new UserInfo { ContactSys = fixture.ContactSys };
            // Reads GroupSysList fresh on each call; Convert.ToString turns DBNull into an empty
            // string, so no membership reads as "" and one membership as the bare key.
            Func<string> groups = () => Convert.ToString(board.GetContactInformation(new ArrayList<Item> { new Item("ContactSys", fixture.ContactSys), new Item("UserSys", fixture.UserSys) })
                .Tables[0].Rows[0]["GroupSysList"]);

            // Clearing first gives a known start; the empty result then requires the contact to
            // belong to no other group.
            board.AdminSetContactGroup(me, group, false);
            Assert.Equal(string.Empty, groups());
            board.AdminSetContactGroup(me, group, true);
            Assert.Equal(group.ToString(), groups());
            // Moving to 0 empties the list, and moving back leaves the contact in the group when
            // the test ends.
            board.AdminMoveContactToGroup(me, 0);
            Assert.Equal(string.Empty, groups());
            board.AdminMoveContactToGroup(me, group);
            Assert.Equal(group.ToString(), groups());
        }

        [Fact]
        public void RollCall_IsTakenWhereTheBoardHasTheRollCallColumnAndShowsThePresentStatus()
        {
            DABoard board = fixture.Board;
            // Rebuilds UserInfo on each call so each assertion sees the stored state rather than a
            // snapshot.
            Func<UserInfo> me = () => UserInfo.UserInfoFactory(board.GetContactInformation(new ArrayList<Item> { new Item("ContactSys", fixture.ContactSys), new Item("UserSys", fixture.UserSys) }))[0];
            // The roll-call column as the README adds it: a virtual system column mapped to RollCallDetailText.
            int category = Convert.ToInt32(board.InsertUpdateColumnCategories(null, "Roll call category", null, null, true, fixture.OrganizationSys, false, true, null, null)
                .Tables[0].Rows[0]["ColumnCategorySys"]);
            board.InsertUpdateCustomColumns(null, "Roll Call", null, true, (int)SettingValueTypes.String, category, null, false, fixture.OrganizationSys, true,
                "RollCallDetailText", null, true, 50, null, null, false, false, false, true, false, false, null, null);
            // Once the roll-call column exists, the contact's RollCallDetailSys is filled in.
            Assert.False(string.IsNullOrEmpty(me().RollCallDetailSys));

            // Marking the contact Present with no detail reads back as PresentStatusType Present.
            board.AdminSetRollCallStatus(fixture.ContactSys, (int)RollCallStatusTypes.Present, null);
            Assert.Equal(RollCallStatusTypes.Present, me().PresentStatusType);
        }
    }
}
