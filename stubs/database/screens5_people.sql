-- Stands in for the maker's SQL Server database (status history review and edit, the time and
-- attendance report, security groups and their rights, organisations, company notes, user
-- lists): the tables, columns and procedures the screens call through the data layer, on top of
-- schema.sql. Safe to load again.

-- Whether time in a status is paid (unset: statuses of the In type are paid); whether a history
-- entry was changed by hand or deleted (CurrentValue 0).
ALTER TABLE Status ADD COLUMN IF NOT EXISTS Paid TINYINT(1) NULL;
ALTER TABLE StatusHistory ADD COLUMN IF NOT EXISTS Modified TINYINT(1) NOT NULL DEFAULT 0;
ALTER TABLE StatusHistory ADD COLUMN IF NOT EXISTS CurrentValue TINYINT(1) NOT NULL DEFAULT 1;
ALTER TABLE StatusHistory ADD COLUMN IF NOT EXISTS PhoneStatus TINYINT(1) NOT NULL DEFAULT 0;
ALTER TABLE Organization ADD COLUMN IF NOT EXISTS CurrentValue TINYINT(1) NOT NULL DEFAULT 1;
ALTER TABLE SecurityGroup ADD COLUMN IF NOT EXISTS IsSystem TINYINT(1) NOT NULL DEFAULT 0;
ALTER TABLE SecurityGroup ADD COLUMN IF NOT EXISTS IsHidden TINYINT(1) NOT NULL DEFAULT 0;

-- The rights a security group can hold (GlobalLibrary.SecurityObject), in one folder.
CREATE TABLE IF NOT EXISTS SecurityObjectsFolder (
	SecurityObjectsFolderSys INT NOT NULL PRIMARY KEY,
	ParentSecurityObjectFolderSys INT NOT NULL DEFAULT 0,
	Name VARCHAR(200) NOT NULL
);
INSERT IGNORE INTO SecurityObjectsFolder (SecurityObjectsFolderSys, ParentSecurityObjectFolderSys, Name) VALUES (1, 0, 'Rights');

CREATE TABLE IF NOT EXISTS SecurityObject (
	SecurityObjectSys INT NOT NULL PRIMARY KEY,
	ObjectName VARCHAR(200) NOT NULL,
	Description VARCHAR(500) NULL,
	SecurityObjectsFolderSys INT NOT NULL
);
INSERT IGNORE INTO SecurityObject (SecurityObjectSys, ObjectName, Description, SecurityObjectsFolderSys) VALUES
	(10000000, 'EBAdmin', NULL, 1),
	(10000016, 'EBUpdateOthersStatus', NULL, 1),
	(10000017, 'EBUpdateDepartmentsStatus', NULL, 1),
	(10000018, 'EBCreateTimeCards', NULL, 1),
	(10000019, 'EBReviewTimeCards', NULL, 1),
	(10000020, 'EBMyCustomersManagement', NULL, 1),
	(10000022, 'EBViewReporting', NULL, 1),
	(10000025, 'EBChatHistoryManager', NULL, 1),
	(10000026, 'EBUserManager', NULL, 1),
	(10000050, 'EBMasterAdmin', NULL, 1),
	(10000023, 'EBStudentViewOnly', NULL, 1),
	(10000024, 'EBStudentEditTime', NULL, 1),
	(10000027, 'EBDisplayWorkItemsPane', NULL, 1),
	(10000028, 'EBSearchWorkItemsAssignedToOtherUsers', NULL, 1),
	(10000029, 'EBSeeWorkItemHistory', NULL, 1),
	(10000030, 'EBChangeWorkItemTitle', NULL, 1),
	(10000031, 'EBChangeWorkItemAssignedTo', NULL, 1),
	(10000032, 'EBChangeWorkItemComment', NULL, 1),
	(10000033, 'EBChangeWorkItemStatus', NULL, 1),
	(10000034, 'EBChangeWorkItemCustomColumns', NULL, 1),
	(10000035, 'EBAddWorkItems', NULL, 1),
	(10000036, 'EBCancelWorkItem', NULL, 1),
	(10000038, 'EBChangelWorkItemRequestedBy', NULL, 1),
	(10000039, 'EBChangeWorkItemDateRequested', NULL, 1),
	(10000037, 'EBViewGPSHistory', NULL, 1),
	(10000040, 'EBChangeUsersStatusHistory', NULL, 1),
	(10000041, 'EBSignInVisitors', NULL, 1),
	(10000042, 'EBSignOutVisitors', NULL, 1),
	(10000043, 'EBAddPatients', NULL, 1),
	(10000044, 'EBDischargePatients', NULL, 1),
	(10000045, 'EBCheckInOutResources', NULL, 1),
	(10000046, 'EBReportsManager', NULL, 1),
	(10000100, 'EBViewWatchlist', NULL, 1),
	(10000101, 'EBAddEditWatchlist', NULL, 1),
	(10000102, 'EBRemoveWatchlist', NULL, 1),
	(10000103, 'EBBypassWatchlist', NULL, 1),
	(7000, 'EBViewPartialReports', NULL, 1),
	(10000104, 'EBPrintBadgeLabel', NULL, 1),
	(10000105, 'EBAssignActivateBadge', NULL, 1),
	(11000106, 'EBGroupAdmin', NULL, 1),
	(10000200, 'System', NULL, 1),
	(10000201, 'VISITOR_MANAGER', NULL, 1),
	(10000202, 'ViewCloningCriteria', NULL, 1),
	(10000203, 'IsAdministrativeAssistant', NULL, 1),
	(10000204, 'BoardAllowSetPresentStatusDialogBox', NULL, 1),
	(10000205, 'DeleteCallLog', NULL, 1),
	(10000206, 'StatusHistoryTime_AllowModifyPastTime', NULL, 1),
	(10000207, 'StatusHistoryTime_AllowModifyPresentTime', NULL, 1),
	(10000208, 'StatusHistoryTime_AllowModifyTimeWithin24Hour', NULL, 1),
	(10000209, 'ModifyOwnAccountSettings', NULL, 1),
	(10000210, 'Task', NULL, 1),
	(10000211, 'CreateAddEdit_DeleteTasks', NULL, 1),
	(10000212, 'SOEIOAppDelegatedControl', NULL, 1),
	(10000213, 'SOEIOAppDelegatedViewerHistory', NULL, 1),
	(10000214, 'SOEIOAppLocationGroups', NULL, 1),
	(10000215, 'SOEIOAppUserGroups', NULL, 1),
	(10000216, 'TimeStampEdit', NULL, 1),
	(10000217, 'PayrollUserSetup', NULL, 1),
	(10000218, 'AlarmNotificationAccess', NULL, 1),
	(10000219, 'MultiUserStateChanged', NULL, 1),
	(10000220, 'TelephoneIntegration', NULL, 1),
	(10000221, 'ISDN', NULL, 1),
	(10000222, 'CalendarAdministration', NULL, 1),
	(10000223, 'TimeCardDeleteOther', NULL, 1),
	(10000224, 'TimeCardDeleteOwn', NULL, 1),
	(10000225, 'AccessEntireCompany', NULL, 1),
	(10000226, 'TimeCardAddEntry', NULL, 1),
	(10000227, 'TimeCardEditEntry', NULL, 1),
	(10000228, 'ResourceManager', NULL, 1),
	(10000229, 'EditOtherUserFutureStatus', NULL, 1),
	(10000230, 'AddOtherUserFutureStatus', NULL, 1),
	(10000231, 'EditOthersInMyGroupOnly', NULL, 1),
	(10000232, 'ManageResources', NULL, 1),
	(10000233, 'ADMINISTRATOR_PROVIDER_REGISTRY_SETTINGS', NULL, 1),
	(10000234, 'TimecardAdmin', NULL, 1),
	(10000235, 'ChangeOtherSettings', NULL, 1),
	(10000236, 'EditGrowthCharts', NULL, 1),
	(10000237, 'isTimeCardUser', NULL, 1),
	(10000238, 'isSchedulingRole', NULL, 1),
	(10000239, 'isWorkListUser', NULL, 1),
	(10000240, 'AssignWorkItemUnitNumber', NULL, 1),
	(10000241, 'EditTubeBarcode', NULL, 1),
	(10000242, 'EditRackBarCode', NULL, 1),
	(10000243, 'EditSpecimenId', NULL, 1),
	(10000244, 'EditPatientId', NULL, 1),
	(10000245, 'EditLabel', NULL, 1),
	(10000246, 'EditCustomFields', NULL, 1),
	(10000247, 'IntegrationLogs_View', NULL, 1),
	(10000248, 'SetupActiveDirectoryAzureAD', NULL, 1),
	(10000249, 'ManageCancelledWorkItems', NULL, 1),
	(7000, 'EBViewPartialReports', NULL, 1);

DELIMITER //

DROP PROCEDURE IF EXISTS eb_UpdateStatusHistory //
CREATE PROCEDURE eb_UpdateStatusHistory(IN AddEditDeleteAction INT, IN StatusHistorySys INT, IN ContactSys INT, IN StatusSys INT, IN ActionDate DATETIME,
	IN Comment VARCHAR(1000), IN UserSys INT, IN LocationSys INT, IN AccountSys INT)
BEGIN
	-- A new entry comes without a key (or -1), a deletion with the key only; anything else
	-- changes the entry. Edited and added entries are marked Modified, deleted ones are kept
	-- with CurrentValue 0 so the review still shows them.
	DECLARE vSys INT DEFAULT StatusHistorySys;
	IF vSys IS NULL OR vSys <= 0 THEN
		INSERT INTO StatusHistory (ContactSys, StatusSys, ActionDate, Comment, UserSys, LocationSys, AccountSys, Modified, CurrentValue)
		VALUES (ContactSys, StatusSys, ActionDate, Comment, UserSys, LocationSys, AccountSys, 1, 1);
		SET vSys = LAST_INSERT_ID();
	ELSEIF ContactSys IS NULL AND StatusSys IS NULL AND ActionDate IS NULL THEN
		UPDATE StatusHistory h SET h.CurrentValue = 0, h.UserSys = IFNULL(UserSys, h.UserSys) WHERE h.StatusHistorySys = vSys;
	ELSE
		UPDATE StatusHistory h
		SET h.ContactSys = IFNULL(ContactSys, h.ContactSys), h.StatusSys = IFNULL(StatusSys, h.StatusSys), h.ActionDate = IFNULL(ActionDate, h.ActionDate),
			h.Comment = Comment, h.UserSys = UserSys, h.LocationSys = LocationSys, h.AccountSys = AccountSys, h.Modified = 1
		WHERE h.StatusHistorySys = vSys;
	END IF;
	SELECT h.StatusHistorySys FROM StatusHistory h WHERE h.StatusHistorySys = vSys;
END //

DROP PROCEDURE IF EXISTS eb_GetReportTimeAndAttendance //
CREATE PROCEDURE eb_GetReportTimeAndAttendance(IN ContactSys INT, IN StartDate DATETIME, IN EndDate DATETIME, IN OrganizationSys INT, IN UserSys INT,
	IN Guest BOOLEAN)
BEGIN
	-- Each entry of the range runs until the next entry in force (or now); the organisation's people only.
	SELECT h.StatusHistorySys, h.ContactSys, h.ActionDate AS `TimeStamp`,
		IFNULL((SELECT MIN(n.ActionDate) FROM StatusHistory n
			WHERE n.ContactSys = h.ContactSys AND n.CurrentValue = 1 AND (n.ActionDate > h.ActionDate
				OR (n.ActionDate = h.ActionDate AND n.StatusHistorySys > h.StatusHistorySys))), NOW()) AS EndDate,
		h.StatusSys, s.Status, CAST(IFNULL(s.Paid, s.StatusTypeSys = 1) AS SIGNED) AS Paid, CAST(h.Modified AS SIGNED) AS Modified,
		CAST(h.CurrentValue AS SIGNED) AS CurrentValue, h.Comment, h.DateReturning, h.LocationSys, h.AccountSys,
		TRIM(CONCAT(IFNULL(c.FirstName, ''), ' ', IFNULL(c.LastName, ''))) AS ChangedByName
	FROM StatusHistory h
		JOIN Status s ON s.StatusSys = h.StatusSys
		LEFT JOIN Users u ON u.UserSys = h.UserSys
		LEFT JOIN Contact c ON c.ContactSys = u.ContactSys
		JOIN Contact hc ON hc.ContactSys = h.ContactSys
	WHERE h.ContactSys = ContactSys AND h.ActionDate >= StartDate AND h.ActionDate < EndDate
		AND (OrganizationSys IS NULL OR hc.OrganizationSys = OrganizationSys)
	ORDER BY h.ActionDate, h.StatusHistorySys;
END //

DROP PROCEDURE IF EXISTS eb_GetPreviousStatus //
CREATE PROCEDURE eb_GetPreviousStatus(IN ContactSys INT, IN StartDate DATETIME)
BEGIN
	SELECT h.StatusHistorySys, h.ActionDate AS `TimeStamp`, h.StatusSys, s.Status, CAST(IFNULL(s.Paid, s.StatusTypeSys = 1) AS SIGNED) AS Paid
	FROM StatusHistory h JOIN Status s ON s.StatusSys = h.StatusSys
	WHERE h.ContactSys = ContactSys AND h.CurrentValue = 1 AND h.ActionDate < StartDate
	ORDER BY h.ActionDate DESC, h.StatusHistorySys DESC
	LIMIT 1;
END //

DROP PROCEDURE IF EXISTS eb_GetStatusHistoryColumnValues //
CREATE PROCEDURE eb_GetStatusHistoryColumnValues(IN ContactSys INT, IN StartDate DATETIME, IN EndDate DATETIME)
BEGIN
	SELECT v.StatusHistoryColumnValueSys, v.StatusHistorySys, v.CustomColumnSys, v.ColumnValue
	FROM StatusHistoryColumnValue v JOIN StatusHistory h ON h.StatusHistorySys = v.StatusHistorySys
	WHERE h.ContactSys = ContactSys AND h.ActionDate >= StartDate AND h.ActionDate < EndDate;
END //

DROP PROCEDURE IF EXISTS eb_SearchStatusHistoryColumnValues //
CREATE PROCEDURE eb_SearchStatusHistoryColumnValues(IN StatusHistoryColumnValueSys INT, IN StatusHistorySys INT, IN CustomColumnSys INT,
	IN ColumnValue TEXT, IN ContactSys INT, IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
	SELECT v.StatusHistoryColumnValueSys, v.StatusHistorySys, v.CustomColumnSys, v.ColumnValue
	FROM StatusHistoryColumnValue v JOIN StatusHistory h ON h.StatusHistorySys = v.StatusHistorySys
	WHERE (StatusHistoryColumnValueSys IS NULL OR v.StatusHistoryColumnValueSys = StatusHistoryColumnValueSys)
		AND (StatusHistorySys IS NULL OR v.StatusHistorySys = StatusHistorySys) AND (CustomColumnSys IS NULL OR v.CustomColumnSys = CustomColumnSys)
		AND (ColumnValue IS NULL OR v.ColumnValue = ColumnValue) AND (ContactSys IS NULL OR h.ContactSys = ContactSys)
		AND (FromDate IS NULL OR h.ActionDate >= FromDate) AND (ToDate IS NULL OR h.ActionDate < ToDate);
END //

DROP PROCEDURE IF EXISTS GetSecurityGroupList //
CREATE PROCEDURE GetSecurityGroupList(IN OrganizationSys INT, IN IncludeSystem BOOLEAN)
BEGIN
	SELECT g.SecurityGroupSys, g.SecurityGroup, g.OrganizationSys, g.IsSystem, g.IsHidden
	FROM SecurityGroup g
	WHERE g.OrganizationSys = OrganizationSys AND (IFNULL(IncludeSystem, 1) = 1 OR g.IsSystem = 0) AND g.IsHidden = 0
	ORDER BY g.SecurityGroup;
END //

DROP PROCEDURE IF EXISTS GetGroupSecurityObjects //
CREATE PROCEDURE GetGroupSecurityObjects(IN OrganizationSys INT)
BEGIN
	SELECT o.SecurityGroupSys, o.SecurityObjectSys, CAST(1 AS SIGNED) AS CurrentValue
	FROM SecurityGroupObject o JOIN SecurityGroup g ON g.SecurityGroupSys = o.SecurityGroupSys
	WHERE g.OrganizationSys = OrganizationSys;
END //

DROP PROCEDURE IF EXISTS GetSecurityObjectList //
CREATE PROCEDURE GetSecurityObjectList()
BEGIN
	SELECT o.SecurityObjectSys, o.ObjectName, o.Description, o.SecurityObjectsFolderSys FROM SecurityObject o ORDER BY o.ObjectName;
END //

DROP PROCEDURE IF EXISTS GetSecurityObjectsFoldersList //
CREATE PROCEDURE GetSecurityObjectsFoldersList()
BEGIN
	SELECT f.SecurityObjectsFolderSys, f.ParentSecurityObjectFolderSys, f.Name FROM SecurityObjectsFolder f ORDER BY f.SecurityObjectsFolderSys;
END //

DROP PROCEDURE IF EXISTS SecurityGroupInsertUpdate //
CREATE PROCEDURE SecurityGroupInsertUpdate(IN SecurityGroupSys INT, IN SecurityGroup VARCHAR(200), IN OrganizationSys INT)
BEGIN
	-- Result 0 with a Message refuses a name another group of the organisation has.
	DECLARE vSys INT DEFAULT SecurityGroupSys;
	DECLARE vResult INT DEFAULT 1;
	DECLARE vMessage VARCHAR(200) DEFAULT '';
	IF EXISTS (SELECT 1 FROM SecurityGroup g WHERE g.OrganizationSys = OrganizationSys AND g.SecurityGroup = SecurityGroup
		AND (vSys IS NULL OR g.SecurityGroupSys <> vSys)) THEN
		SET vResult = 0, vMessage = CONCAT('A security group named "', SecurityGroup, '" already exists.');
	ELSEIF vSys IS NULL OR vSys <= 0 THEN
		INSERT INTO SecurityGroup (OrganizationSys, SecurityGroup) VALUES (OrganizationSys, SecurityGroup);
		SET vSys = LAST_INSERT_ID();
	ELSE
		UPDATE SecurityGroup g SET g.SecurityGroup = SecurityGroup WHERE g.SecurityGroupSys = vSys AND g.IsSystem = 0;
	END IF;
	SELECT vResult AS Result, vMessage AS Message, IFNULL(vSys, -1) AS SecurityGroupSys;
END //

DROP PROCEDURE IF EXISTS SecurityGroupDelete //
CREATE PROCEDURE SecurityGroupDelete(IN SecurityGroupSys INT)
BEGIN
	DELETE o FROM SecurityGroupObject o WHERE o.SecurityGroupSys = SecurityGroupSys;
	DELETE u FROM UserSecurityGroup u WHERE u.SecurityGroupSys = SecurityGroupSys;
	DELETE g FROM SecurityGroup g WHERE g.SecurityGroupSys = SecurityGroupSys AND g.IsSystem = 0;
END //

DROP PROCEDURE IF EXISTS ClearSecurityGroupObjects //
CREATE PROCEDURE ClearSecurityGroupObjects(IN SecurityGroupSys INT)
BEGIN
	DELETE o FROM SecurityGroupObject o WHERE o.SecurityGroupSys = SecurityGroupSys;
END //

DROP PROCEDURE IF EXISTS InsertUpdateSecurityGroupObjects //
CREATE PROCEDURE InsertUpdateSecurityGroupObjects(IN SecurityGroupSys INT, IN SecurityObjectSys INT)
BEGIN
	INSERT IGNORE INTO SecurityGroupObject (SecurityGroupSys, SecurityObjectSys) VALUES (SecurityGroupSys, SecurityObjectSys);
END //

DROP PROCEDURE IF EXISTS eb_UpdateOrganization //
CREATE PROCEDURE eb_UpdateOrganization(IN OrganizationSys INT, IN Name VARCHAR(200), IN CurrentValue BOOLEAN)
BEGIN
	UPDATE Organization o SET o.Name = IFNULL(Name, o.Name), o.CurrentValue = IFNULL(CurrentValue, 1) WHERE o.OrganizationSys = OrganizationSys;
END //

DROP PROCEDURE IF EXISTS eb_GetOrganizations //
CREATE PROCEDURE eb_GetOrganizations(IN UserSys INT)
BEGIN
	-- The user's own organisation, and every one created from it (an intranet administrator's
	-- organisations share its customer record).
	SELECT o.OrganizationSys, o.Name, o.Description, o.Healthcare
	FROM Organization o JOIN Users u ON u.UserSys = UserSys JOIN Organization p ON p.OrganizationSys = u.PrimaryOrganizationSys
	WHERE o.CurrentValue = 1 AND (o.OrganizationSys = p.OrganizationSys OR (p.SytariaCustomerSys IS NOT NULL AND o.SytariaCustomerSys = p.SytariaCustomerSys))
	ORDER BY o.Name;
END //

-- ContactSys is who reads: a private note (its UserSys the recipient) and its replies are given to
-- its author and recipient only.
DROP PROCEDURE IF EXISTS eb_GetContactNotes //
CREATE PROCEDURE eb_GetContactNotes(IN OrganizationSys INT, IN StartDateTime DATETIME, IN EndDateTime DATETIME, IN ContactSys INT)
BEGIN
	SELECT n.NoteSys, n.ParentNoteSys, n.NoteText, n.DateEntered, n.EnteredByContactSys,
		TRIM(CONCAT(IFNULL(c.FirstName, ''), ' ', IFNULL(c.LastName, ''))) AS EnteredByName,
		(SELECT CONCAT(i.ImageSys, i.Extension) FROM ContactPicture cp JOIN Image i ON i.ImageSys = cp.ImageSys
			WHERE cp.ContactSys = n.EnteredByContactSys) AS EnteredByContactPicture
	FROM ContactNote n LEFT JOIN Contact c ON c.ContactSys = n.EnteredByContactSys
		LEFT JOIN ContactNote p ON p.NoteSys = n.ParentNoteSys
		LEFT JOIN Users ru ON ru.UserSys = IFNULL(p.UserSys, n.UserSys)
	WHERE n.OrganizationSys = OrganizationSys AND n.CurrentValue = 1
		AND (StartDateTime IS NULL OR n.DateEntered >= StartDateTime) AND (EndDateTime IS NULL OR n.DateEntered <= EndDateTime)
		AND (IFNULL(p.PrivateNote, n.PrivateNote) = 0 OR ContactSys IN (IFNULL(p.EnteredByContactSys, n.EnteredByContactSys), ru.ContactSys))
	ORDER BY n.DateEntered DESC, n.NoteSys DESC;
END //

-- The notes Read Notes lists as unread: others' notes the contact may read, and others' replies to
-- the contact's own notes.
DROP PROCEDURE IF EXISTS eb_GetContactNotesUnread //
CREATE PROCEDURE eb_GetContactNotesUnread(IN OrganizationSys INT, IN ContactSys INT)
BEGIN
	SELECT n.NoteSys, n.ParentNoteSys, n.NoteText, n.DateEntered, n.EnteredByContactSys
	FROM ContactNote n LEFT JOIN Users ru ON ru.UserSys = n.UserSys LEFT JOIN ContactNote p ON p.NoteSys = n.ParentNoteSys
	WHERE n.OrganizationSys = OrganizationSys AND n.CurrentValue = 1 AND n.EnteredByContactSys <> ContactSys
		AND ((n.ParentNoteSys IS NULL AND (n.PrivateNote = 0 OR ru.ContactSys = ContactSys)) OR p.EnteredByContactSys = ContactSys)
		AND NOT EXISTS (SELECT 1 FROM ContactNoteRead r WHERE r.NoteSys = n.NoteSys AND r.ContactSys = ContactSys)
	ORDER BY n.DateEntered DESC;
END //

DROP PROCEDURE IF EXISTS eb_GetLocationStatusUpdateRuleInfo //
CREATE PROCEDURE eb_GetLocationStatusUpdateRuleInfo(IN LocationStatusUpdateRuleSys INT)
BEGIN
	-- The rule with one row per location (InfoType 1) and status (InfoType 2) it applies to; a
	-- rule without any gives one row with no info.
	SELECT r.LocationStatusUpdateRuleSys, s.Status AS NewStatus, r.NewStatusSys, r.AnyCurrentLocation, r.AnyCurrentStatus, r.AutomaticUpdatesOnly,
		i.LocationStatusUpdateRuleInfoSys, i.InfoType, i.InfoSys,
		CASE i.InfoType WHEN 1 THEN l.LocationName WHEN 2 THEN si.Status END AS InfoName
	FROM LocationStatusUpdateRule r
		LEFT JOIN Status s ON s.StatusSys = r.NewStatusSys
		LEFT JOIN LocationStatusUpdateRuleInfo i ON i.LocationStatusUpdateRuleSys = r.LocationStatusUpdateRuleSys
		LEFT JOIN OrganizationLocation l ON i.InfoType = 1 AND l.OrganizationLocationSys = i.InfoSys
		LEFT JOIN Status si ON i.InfoType = 2 AND si.StatusSys = i.InfoSys
	WHERE r.LocationStatusUpdateRuleSys = LocationStatusUpdateRuleSys
	ORDER BY i.InfoType, i.LocationStatusUpdateRuleInfoSys;
END //

DROP PROCEDURE IF EXISTS eb_GetAccountContacts //
CREATE PROCEDURE eb_GetAccountContacts(IN AccountSys INT)
BEGIN
	SELECT c.ContactSys, c.FirstName, c.LastName, c.EmailAddress, c.Phone, c.Ext, c.Cell, ac.AccountSys, ac.AccountRepresentativeTypeSys,
		t.AccountRepresentativeDescription
	FROM AccountContact ac JOIN Contact c ON c.ContactSys = ac.ContactSys
		LEFT JOIN AccountRepresentativeType t ON t.AccountRepresentativeTypeSys = ac.AccountRepresentativeTypeSys
	WHERE ac.AccountSys = AccountSys
	ORDER BY c.LastName, c.FirstName;
END //

DROP PROCEDURE IF EXISTS da_LoadAdminUsers //
CREATE PROCEDURE da_LoadAdminUsers(IN OrganizationSys INT, IN IntegrationID VARCHAR(36))
BEGIN
	SELECT c.ContactSys, u.UserSys, c.OrganizationSys, c.FirstName, c.LastName, u.UserName, c.UserTypeSys
	FROM Users u JOIN Contact c ON c.ContactSys = u.ContactSys
	WHERE c.OrganizationSys = OrganizationSys AND u.CurrentValue = 1 AND c.CurrentValue = 1
	ORDER BY c.LastName, c.FirstName;
END //

DELIMITER ;

-- People lists in the columns of eb_GetUserStatuses that UserInfo reads.
DELIMITER //

DROP PROCEDURE IF EXISTS eb_GetCalendarDetails //
CREATE PROCEDURE eb_GetCalendarDetails(IN CalendarHeaderSys INT)
BEGIN
	SELECT c.ContactSys, u.UserSys, c.OrganizationSys, o.Name AS OrganizationName, c.OrganizationLocationSys, ol.LocationName AS OrganizationLocationName,
		ol.LocationName, c.UserTypeSys, c.FirstName, c.LastName, c.MiddleName, c.Position, c.EmailAddress, c.Phone, c.Ext, c.Cell, c.Pager, c.Fax,
		c.HomeAddress, c.HomeCity, c.HomeState, c.HomeZip, c.HomePhone, c.HomeFax, c.HomeEMail, c.StaticComment, c.SignatureSys, c.Invisible,
		u.UserName, TRIM(CONCAT(IFNULL(c.FirstName, ''), ' ', IFNULL(c.LastName, ''))) AS FullName
	FROM CalendarDetail d JOIN Contact c ON c.ContactSys = d.ContactSys
		JOIN Organization o ON o.OrganizationSys = c.OrganizationSys
		LEFT JOIN Users u ON u.ContactSys = c.ContactSys
		LEFT JOIN OrganizationLocation ol ON ol.OrganizationLocationSys = c.OrganizationLocationSys
	WHERE d.CalendarHeaderSys = CalendarHeaderSys AND c.CurrentValue = 1
	ORDER BY c.LastName, c.FirstName;
END //

DROP PROCEDURE IF EXISTS eb_GetUserList //
CREATE PROCEDURE eb_GetUserList(IN OrgSys INT, IN UserTypeSys INT)
BEGIN
	SELECT c.ContactSys, u.UserSys, c.OrganizationSys, o.Name AS OrganizationName, c.OrganizationLocationSys, ol.LocationName AS OrganizationLocationName,
		ol.LocationName, c.UserTypeSys, c.FirstName, c.LastName, c.MiddleName, c.Position, c.EmailAddress, c.Phone, c.Ext, c.Cell, c.Pager, c.Fax,
		c.HomeAddress, c.HomeCity, c.HomeState, c.HomeZip, c.HomePhone, c.HomeFax, c.HomeEMail, c.StaticComment, c.SignatureSys, c.Invisible,
		u.UserName, TRIM(CONCAT(IFNULL(c.FirstName, ''), ' ', IFNULL(c.LastName, ''))) AS FullName,
		-- The rest of what the user editor (MyInfoForm) shows, so that Edit keeps it; the password
		-- is not given out: empty, which the editor leaves unchanged.
		c.MobileCarrierSys, c.UserID, c.UserPIN, c.AIMAccountName, c.MSNAccountName, c.SkypeUserName, c.ShowHomeInfo, c.DOB,
		c.WorkingTimeStart, c.WorkingTimeEnd, c.TagID, c.IMEI, c.MedicalRecordNumber, c.CurrentValue, '' AS Password
	FROM Contact c
		JOIN Organization o ON o.OrganizationSys = c.OrganizationSys
		LEFT JOIN Users u ON u.ContactSys = c.ContactSys
		LEFT JOIN OrganizationLocation ol ON ol.OrganizationLocationSys = c.OrganizationLocationSys
	WHERE c.OrganizationSys = OrgSys AND c.CurrentValue = 1 AND u.UserSys IS NOT NULL AND (UserTypeSys IS NULL OR c.UserTypeSys = UserTypeSys)
	ORDER BY c.LastName, c.FirstName;
END //

DROP PROCEDURE IF EXISTS eb_SearchUsers //
CREATE PROCEDURE eb_SearchUsers(IN ContactSys INT, IN OrganizationSys INT, IN UserName VARCHAR(100))
BEGIN
	SELECT c.ContactSys, u.UserSys, c.OrganizationSys, o.Name AS OrganizationName, c.OrganizationLocationSys, ol.LocationName AS OrganizationLocationName,
		ol.LocationName, c.UserTypeSys, c.FirstName, c.LastName, c.MiddleName, c.Position, c.EmailAddress, c.Phone, c.Ext, c.Cell, c.Pager, c.Fax,
		c.HomeAddress, c.HomeCity, c.HomeState, c.HomeZip, c.HomePhone, c.HomeFax, c.HomeEMail, c.StaticComment, c.SignatureSys, c.Invisible,
		u.UserName, TRIM(CONCAT(IFNULL(c.FirstName, ''), ' ', IFNULL(c.LastName, ''))) AS FullName
	FROM Contact c
		JOIN Organization o ON o.OrganizationSys = c.OrganizationSys
		LEFT JOIN Users u ON u.ContactSys = c.ContactSys
		LEFT JOIN OrganizationLocation ol ON ol.OrganizationLocationSys = c.OrganizationLocationSys
	WHERE (ContactSys IS NULL OR c.ContactSys = ContactSys) AND (OrganizationSys IS NULL OR c.OrganizationSys = OrganizationSys)
		AND (UserName IS NULL OR u.UserName LIKE UserName)
	ORDER BY c.LastName, c.FirstName;
END //

DROP PROCEDURE IF EXISTS eb_GetCustomerRepresentatives //
CREATE PROCEDURE eb_GetCustomerRepresentatives(IN OrganizationSys INT, IN CustomerName VARCHAR(200), IN ContactName VARCHAR(200), IN Ext VARCHAR(20))
BEGIN
	SELECT c.ContactSys, u.UserSys, c.OrganizationSys, o.Name AS OrganizationName, c.OrganizationLocationSys, ol.LocationName AS OrganizationLocationName,
		ol.LocationName, c.UserTypeSys, c.FirstName, c.LastName, c.MiddleName, c.Position, c.EmailAddress, c.Phone, c.Ext, c.Cell, c.Pager, c.Fax,
		c.HomeAddress, c.HomeCity, c.HomeState, c.HomeZip, c.HomePhone, c.HomeFax, c.HomeEMail, c.StaticComment, c.SignatureSys, c.Invisible,
		u.UserName, TRIM(CONCAT(IFNULL(c.FirstName, ''), ' ', IFNULL(c.LastName, ''))) AS FullName, a.AccountSys, a.AccountName
	FROM AccountContact ac JOIN Account a ON a.AccountSys = ac.AccountSys JOIN Contact c ON c.ContactSys = ac.ContactSys
		JOIN Organization o ON o.OrganizationSys = c.OrganizationSys
		LEFT JOIN Users u ON u.ContactSys = c.ContactSys
		LEFT JOIN OrganizationLocation ol ON ol.OrganizationLocationSys = c.OrganizationLocationSys
	WHERE a.OrganizationSys = OrganizationSys AND a.CurrentValue = 1 AND c.CurrentValue = 1
		AND (CustomerName IS NULL OR a.AccountName LIKE CONCAT('%', CustomerName, '%'))
		AND (ContactName IS NULL OR CONCAT(IFNULL(c.FirstName, ''), ' ', IFNULL(c.LastName, '')) LIKE CONCAT('%', ContactName, '%'))
		AND (Ext IS NULL OR c.Ext LIKE CONCAT(Ext, '%'))
	ORDER BY a.AccountName, c.LastName, c.FirstName;
END //

DROP PROCEDURE IF EXISTS eb_GetContactsLastTimeCard //
CREATE PROCEDURE eb_GetContactsLastTimeCard(IN OrganizationSys INT, IN StrContactSys TEXT)
BEGIN
	SELECT c.ContactSys, CONCAT(IFNULL(c.LastName, ''), ', ', IFNULL(c.FirstName, '')) AS OrderedFirstLastName,
		t.TimeCardSys, t.StartDate, t.EndDate, t.DateCreated, TRIM(CONCAT(IFNULL(bc.FirstName, ''), ' ', IFNULL(bc.LastName, ''))) AS CreatedByName
	FROM Contact c
		LEFT JOIN TimeCard t ON t.TimeCardSys = (SELECT t2.TimeCardSys FROM TimeCard t2 WHERE t2.ContactSys = c.ContactSys AND t2.CurrentValue = 1
			ORDER BY t2.EndDate DESC, t2.TimeCardSys DESC LIMIT 1)
		LEFT JOIN Users bu ON bu.UserSys = t.CreatedByUserSys
		LEFT JOIN Contact bc ON bc.ContactSys = bu.ContactSys
	WHERE c.OrganizationSys = OrganizationSys AND FIND_IN_SET(c.ContactSys, REPLACE(IFNULL(StrContactSys, ''), ' ', '')) > 0
	ORDER BY c.LastName, c.FirstName;
END //

DROP PROCEDURE IF EXISTS eb_GetTimeCards //
CREATE PROCEDURE eb_GetTimeCards(IN OrganizationSys INT, IN ContactSys INT, IN TimeCardSys INT, IN StartDate DATETIME, IN EndDate DATETIME,
	IN MaxRecord INT)
BEGIN
	SELECT t.TimeCardSys, t.ContactSys, t.StartDate, t.EndDate, t.DateCreated,
		TRIM(CONCAT(IFNULL(bc.FirstName, ''), ' ', IFNULL(bc.LastName, ''))) AS CreatedByName
	FROM TimeCard t
		LEFT JOIN Users bu ON bu.UserSys = t.CreatedByUserSys
		LEFT JOIN Contact bc ON bc.ContactSys = bu.ContactSys
	WHERE t.OrganizationSys = OrganizationSys AND t.CurrentValue = 1 AND (ContactSys IS NULL OR t.ContactSys = ContactSys)
		AND (TimeCardSys IS NULL OR TimeCardSys <= 0 OR t.TimeCardSys = TimeCardSys)
		AND (StartDate IS NULL OR t.EndDate >= StartDate) AND (EndDate IS NULL OR t.StartDate <= EndDate)
	ORDER BY t.EndDate DESC, t.TimeCardSys DESC
	LIMIT 1000000;
END //

-- PayrollTypeAlias is the name a template's payroll-type column gives the payroll type, which the export matches its columns by.
DROP PROCEDURE IF EXISTS eb_GetTimeCardDetails //
CREATE PROCEDURE eb_GetTimeCardDetails(IN TimeCardSys TEXT, IN UseOldReturn INT, IN ExportAll INT)
BEGIN
	SELECT d.TimeCardDetailSys, d.TimeCardSys, t.ContactSys, TRIM(CONCAT(IFNULL(c.FirstName, ''), ' ', IFNULL(c.LastName, ''))) AS EmployeeName,
		c.FirstName, c.LastName, t.StartDate, t.EndDate,
		d.WorkDate, d.PayrollTypeSys, p.PayrollType, COALESCE(MAX(e.ExportColumnName), MAX(tp.PayrollTypeAlias), p.PayrollType) AS PayrollTypeAlias, d.PaidTime,
		d.TimecardDetailType, d.TimecardDetailValue
	FROM TimeCardDetail d JOIN TimeCard t ON t.TimeCardSys = d.TimeCardSys JOIN Contact c ON c.ContactSys = t.ContactSys
		JOIN PayrollType p ON p.PayrollTypeSys = d.PayrollTypeSys
		LEFT JOIN TimeCardTemplate tt ON tt.OrganizationSys = t.OrganizationSys AND tt.CurrentValue = 1
		LEFT JOIN TemplatePayrollType tp ON tp.TimeCardTemplateSys = tt.TimeCardTemplateSys AND tp.PayrollTypeSys = d.PayrollTypeSys
		LEFT JOIN ExportColumn e ON e.TimeCardTemplateSys = tt.TimeCardTemplateSys AND e.ExportColumnTypeSys = 2 AND e.ExportColumnTargetSys = d.PayrollTypeSys
	WHERE FIND_IN_SET(d.TimeCardSys, REPLACE(IFNULL(TimeCardSys, ''), ' ', '')) > 0 AND (IFNULL(ExportAll, 1) = 1 OR d.TimecardDetailType <> 0)
	GROUP BY d.TimeCardDetailSys
	ORDER BY c.LastName, c.FirstName, d.TimeCardSys, d.WorkDate, d.PayrollTypeSys;
END //

DROP PROCEDURE IF EXISTS eb_InsertCallHistory //
CREATE PROCEDURE eb_InsertCallHistory(IN CallHistorySys INT, IN ContactSys INT, IN IsInternal BOOLEAN, IN PhoneNumber VARCHAR(100),
	IN PhoneName VARCHAR(200), IN IsInbound BOOLEAN, IN IsActive BOOLEAN, IN CalledName VARCHAR(200), IN CalledNumber VARCHAR(100), IN CallId INT,
	IN CallState INT, IN CallOrigin INT, IN CallReason INT, IN IsServerMode BOOLEAN, IN CurrentValue BOOLEAN, IN LogStatusType INT, IN Comment TEXT)
BEGIN
	-- Without a key the call starts (with the user's status then); with the key of its start it
	-- ends (with the user's status at the end).
	DECLARE vSys INT DEFAULT CallHistorySys;
	DECLARE vStatus VARCHAR(100);
	DECLARE vColor INT;
	SELECT s.Status, s.ColorCode INTO vStatus, vColor FROM CurrentStatus cs JOIN Status s ON s.StatusSys = cs.StatusSys WHERE cs.ContactSys = ContactSys;
	IF vSys IS NULL OR vSys <= 0 THEN
		INSERT INTO CallHistory (ContactSys, CallId, DateTimeStamp, CallStartDateTimeStamp, PhoneNumber, PhoneName, CalledNumber, CalledName,
			CallStartStatus, CallStartStatusColorCode, IsInbound, IsInternal, IsServerMode, IsActive, LogStatusType, CallState, CallOrigin, CallReason,
			Details, CurrentValue)
		VALUES (ContactSys, CallId, NOW(), CASE WHEN IsActive THEN NOW() END, PhoneNumber, PhoneName, CalledNumber, CalledName, vStatus, vColor,
			IFNULL(IsInbound, 0), IFNULL(IsInternal, 0), IFNULL(IsServerMode, 0), IFNULL(IsActive, 0), LogStatusType, CallState, CallOrigin, CallReason,
			Comment, IFNULL(CurrentValue, 1));
		SET vSys = LAST_INSERT_ID();
	ELSE
		UPDATE CallHistory h
		SET h.CallStartDateTimeStamp = IFNULL(h.CallStartDateTimeStamp, CASE WHEN IsActive THEN NOW() END),
			h.CallEndDateTimeStamp = CASE WHEN IsActive THEN h.CallEndDateTimeStamp ELSE NOW() END,
			h.CallEndStatus = vStatus, h.CallEndStatusColorCode = vColor, h.IsActive = IFNULL(IsActive, 0), h.CallState = CallState,
			h.CallReason = CallReason, h.LogStatusType = IFNULL(LogStatusType, h.LogStatusType), h.Details = IFNULL(Comment, h.Details)
		WHERE h.CallHistorySys = vSys AND h.ContactSys = ContactSys;
	END IF;
	SELECT h.CallHistorySys FROM CallHistory h WHERE h.CallHistorySys = vSys;
END //

DELIMITER ;

DELIMITER //

DROP PROCEDURE IF EXISTS eb_GetStatusHistory //
CREATE PROCEDURE eb_GetStatusHistory(IN ContactSys INT, IN StartDate DATETIME, IN PageNumber INT, IN PageSize INT)
BEGIN
	-- A contact's status changes in force, newest first, a page at a time.
	DECLARE vSize INT DEFAULT IFNULL(NULLIF(PageSize, 0), 1000000);
	DECLARE vSkip INT DEFAULT (GREATEST(IFNULL(PageNumber, 1), 1) - 1) * IFNULL(NULLIF(PageSize, 0), 1000000);
	SELECT h.StatusHistorySys, h.ContactSys, h.StatusSys, s.Status, s.StatusTypeSys, s.ColorCode, h.ActionDate, h.ActionDate AS DateUpdated,
		h.DateReturning, h.Comment, h.LocationSys, h.AccountSys, h.UserSys, h.Idle
	FROM StatusHistory h JOIN Status s ON s.StatusSys = h.StatusSys
	WHERE h.ContactSys = ContactSys AND h.CurrentValue = 1 AND (StartDate IS NULL OR h.ActionDate >= StartDate)
	ORDER BY h.ActionDate DESC, h.StatusHistorySys DESC
	LIMIT vSkip, vSize;
END //

DROP PROCEDURE IF EXISTS eb_GetTopStatus //
CREATE PROCEDURE eb_GetTopStatus(IN ContactSys INT)
BEGIN
	-- The newest status change, with whether the phone set it.
	SELECT h.StatusHistorySys, h.ContactSys, h.StatusSys, h.ActionDate, h.Comment, h.PhoneStatus
	FROM StatusHistory h
	WHERE h.ContactSys = ContactSys AND h.CurrentValue = 1
	ORDER BY h.ActionDate DESC, h.StatusHistorySys DESC
	LIMIT 1;
END //

DELIMITER ;
